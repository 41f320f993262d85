/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Academy : MonoBehaviour
{
	
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
