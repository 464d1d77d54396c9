// Stand-in for NGUI's UIToggledObjects: on a UIToggle's object, sets the objects of activate active and
// those of deactivate inactive with the toggle's value, on each change of it (a tab's toggle showing its
// own page).
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake()
	{
		EventDelegate.Add(GetComponent<UIToggle>().onChange, Toggle);
	}

	public void Toggle()
	{
		bool val = UIToggle.current.value;
		if (!enabled) return;
		foreach (GameObject go in activate) Set(go, val);
		foreach (GameObject go in deactivate) Set(go, !val);
	}

	void Set(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}
