using UnityEngine;

/// <summary>
/// Destroys its object time_to_dead seconds (scaled time) after it starts.
/// </summary>
public class AutoDestroy : MonoBehaviour
{
	public float time_to_dead;

	private void Update()
	{
		time_to_dead -= Time.deltaTime;
		if (time_to_dead <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
