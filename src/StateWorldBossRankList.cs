/*
 * Unity component with empty Start and Update, so it has no behaviour.
 */
using UnityEngine;

public class StateWorldBossRankList : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
