/*
 * Initializes AppInfo and creates the edStr instance when this object wakes.
 */
using UnityEngine;

public class ui_text : MonoBehaviour {

    void Awake()
    {
        AppInfo.Get().Init();
        edStr.CreateInst();
    }

    void Start () {
    }
	
	void Update () {
        
    }
}
