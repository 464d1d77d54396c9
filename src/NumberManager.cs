using UnityEngine;

/// <summary>
/// Marks the panel the battle's floating numbers are shown on; share is the last one attached.
/// </summary>
public class NumberManager : MonoBehaviour
{
	public static NumberManager share { get; private set; }

	public static NumberManager Attach(GameObject panel)
	{
		NumberManager manager = panel.GetComponent<NumberManager>();
		if (manager == null)
		{
			manager = panel.AddComponent<NumberManager>();
		}
		share = manager;
		return manager;
	}

	private void OnDestroy()
	{
		if (share == this)
		{
			share = null;
		}
	}
}
