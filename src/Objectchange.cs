/*
 * Starts iTween scale and rotation animations on its own object at scene start, using inspector
 * settings. Start checks the ScaleChange and RotateChange flags; each helper packs ease, delay,
 * time, loop and target axes into a Hashtable and hands it to iTween. Scale always tweens toward
 * the target, while rotation goes by, to or from it depending on mRotateType.
 */
using UnityEngine;
using System.Collections;

public class Objectchange : MonoBehaviour {
	public bool ScaleChange = false;
	public Vector3 Scale;
	public float ScaleDelay = 0.0f;
	public float ScaleTime;
	public iTween.EaseType ScaleEase;
	public iTween.LoopType ScaleLoop = iTween.LoopType.none;

	public bool RotateChange = false;
	public enum RotateType{
		RotateBy,
		RotateTo,
		RotateFrom
	};
	public RotateType mRotateType = RotateType.RotateBy;
	public Vector3 Rotate;
	public float RotateDelay = 0.0f;
	public float RotateTime;
	public iTween.EaseType RotateEase;
	public iTween.LoopType RotateLoop = iTween.LoopType.none;
	
	// Use this for initialization
	void Start () {
		if (ScaleChange){
			SetScaleAnimation(Scale);
		}
		if (RotateChange){
			SetRotateAnimation(Rotate);
		}
		
	}

	void SetScaleAnimation(Vector3 vect3) {
		Hashtable hash = new Hashtable();
		hash.Add("easeType", ScaleEase);
		hash.Add("delay", ScaleDelay);
		hash.Add("time", ScaleTime);
		hash.Add("loopType", ScaleLoop);
		hash.Add("x", vect3.x);
		hash.Add("y", vect3.y);
		hash.Add("z", vect3.z);
		// isLocal makes iTween work in local space.
		hash.Add("isLocal", true);

		iTween.ScaleTo(this.gameObject, hash);
	}

	void SetRotateAnimation(Vector3 vect3) {
		Hashtable hash = new Hashtable();
		hash.Add("easeType", RotateEase);
		hash.Add("delay", RotateDelay);
		hash.Add("loopType", RotateLoop);
		hash.Add("x", vect3.x);
		hash.Add("y", vect3.y);
		hash.Add("z", vect3.z);
		hash.Add("isLocal", true);
		// Time is added only inside a matching branch, so a mRotateType outside the three values
		// starts no rotation.
		if(RotateType.RotateBy == mRotateType)
		{
			hash.Add("time", RotateTime);
			iTween.RotateBy(this.gameObject, hash);
		}
		else if(RotateType.RotateTo == mRotateType)
		{
			hash.Add("time", RotateTime);
			iTween.RotateTo(this.gameObject, hash);
		}
		else if(RotateType.RotateFrom == mRotateType)
		{
			hash.Add("time", RotateTime);
			iTween.RotateFrom(this.gameObject, hash);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
