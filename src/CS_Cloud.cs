/*
 * Binds the generic Cloud base to the CS particle and creator data types.
 */
using Edelweiss.CloudSystem;
using UnityEngine;


public class CS_Cloud : Cloud<CS_Cloud, CS_ParticleData, CS_CreatorData> {

}
