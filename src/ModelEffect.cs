/*
 * Unity component holding a public, editor-assignable arrEffect GameObject array.
 */
using UnityEngine;

public class ModelEffect : MonoBehaviour {
	
	public GameObject[] arrEffect;
}
