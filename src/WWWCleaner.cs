/*
 * Keeps per-request lists of scene objects and runs cleanup when a network request ends. On error
 * it destroys one list and re-shows and re-enables UI objects; on success it destroys another.
 * ClearCallback then destroys its own list, deactivates hidden objects and empties every list. The
 * single instance is created lazily by Get, which also runs Init, so the lists exist before any
 * Add call.
 */
using UnityEngine;
using System.Collections.Generic;

public class WWWCleaner:MonoBehaviour{
	
	List<GameObject> m_errorVisibleUIUiObject;
	List<GameObject> m_errorDestroyObject;
	List<GameObject> m_okDestroyObject; 
	List<GameObject> m_HideObject;
	List<GameObject> m_destroyObject;
	
	static WWWCleaner m_instance = null;
	static public WWWCleaner Get{
		get{
			// Unity's overloaded null check also treats a destroyed instance as null, so Get
			// rebuilds the host object in that case.
			if(m_instance==null){
				GameObject cleanerHost =  new GameObject();
		        cleanerHost.name = "WWWCleaner";
				m_instance = cleanerHost.AddComponent<WWWCleaner>();
				m_instance.Init();
			}
			return m_instance;
		}
		
	}
	
	void Init(){
		m_errorDestroyObject = new List<GameObject>();
		m_errorVisibleUIUiObject = new List<GameObject>();
		m_okDestroyObject = new List<GameObject>();
		m_HideObject = new List<GameObject>();
		m_destroyObject = new List<GameObject>();
	}
	
    public void AddErrorDestroyObject(GameObject go) {
        m_errorDestroyObject.Add(go);
    }
	
    public void AddErrorVisibleUIObject(GameObject go) {
        m_errorVisibleUIUiObject.Add(go);
    }
	
    public void AddOkDestroyObject(GameObject go) {
        m_okDestroyObject.Add(go);
    }

    public void AddHideObject(GameObject go) {
        m_HideObject.Add(go);
    }

    public void AddDestroyObject(GameObject go) {
        m_destroyObject.Add(go);
    }
	
    public void CallbackError() {
        foreach (GameObject go in m_errorDestroyObject) {
            if (go != null) {
                GameObject.Destroy(go);
            }
        }
        m_errorDestroyObject.Clear();

        foreach (GameObject go in m_errorVisibleUIUiObject) {
        	GenericHelper.SetVisibleNGUIObjs(go, true);
			GenericHelper.SetEnableNGUIObjs(go, true);
        }
        m_errorVisibleUIUiObject.Clear();
    }

    public void CallbackOK() {
        foreach (GameObject go in m_okDestroyObject) {
            if (go != null) {
                GameObject.Destroy(go);
            }
        }
    }
	
    /// <summary>
    /// Called after each processed request; the clears here also cover CallbackOK, which leaves its
    /// own list filled.
    /// </summary>
    public void ClearCallback() {
        foreach (GameObject go in m_destroyObject) {
            Object.Destroy(go);
        }
		
        foreach (GameObject go in m_HideObject) {
			if(go!=null){
				go.SetActive(false);
			}
        }
		
        m_errorDestroyObject.Clear();
        m_errorVisibleUIUiObject.Clear();
        m_okDestroyObject.Clear();
        m_HideObject.Clear();
        m_destroyObject.Clear();
    }
	
}
