/*
 * Spins its object with iTween, adding whole turns per axis over rotateTime, looping unless bLoop
 * is off.
 */
using UnityEngine;

public class RotateSelf : FXScriptsBase {
	public float x_rotate = 0.0f;
	public float y_rotate = 0.0f;
	public float z_rotate = 0.0f;
	public float rotateTime = 1.0f;
	public float delayTime = 0;
	public bool bLoop = true;

	// Use this for initialization
	void Start () {
		iTween.LoopType eLoopType = iTween.LoopType.none;
		if(bLoop) eLoopType = iTween.LoopType.loop;
		// Values are turns: x_rotate 0.5 adds 180 degrees around x.
		iTween.RotateAdd(this.gameObject, iTween.Hash (
			"x", x_rotate * 360.0f, 
			"y", y_rotate * 360.0f, 
			"z", z_rotate * 360.0f, 
			"time", rotateTime, 
			"easeType", iTween.EaseType.linear,
			"loopType", eLoopType,
            "delay",delayTime,
            "ignoretimescale",m_ignoreTimeScale
            )
		);
	}

}
