/*
 * A MonoBehaviour whose Start and Update hooks do nothing.
 */
using Card2pb;
using UnityEngine;

public class ArenaManager : MonoBehaviour 
{


	void Start () {

	} 


	void Update () {

	}
}
