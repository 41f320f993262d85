// Plain stand-in for NGUI: a label's text and a widget's click and hover events. The host fires the events.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onHover;

    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}
