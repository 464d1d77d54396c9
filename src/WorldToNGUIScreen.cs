/*
 * Moves its object in world space toward the spot under an NGUI element, as seen through another
 * camera, then fires onMoveFinish once.
 */
using UnityEngine;

// 世界座標系をNGUIの座標系に合わせる
public class WorldToNGUIScreen : MonoBehaviour
{
	public delegate void OnMoveFinish();
	public event OnMoveFinish onMoveFinish;

	Camera mycam;
	Camera nguicam;
	Vector3 nguiview;
	bool isUpdate=true;

 
	static public WorldToNGUIScreen Attach(GameObject mycamera, GameObject myobj, GameObject nguicamera, GameObject nguitarget)
	{
		WorldToNGUIScreen wts = myobj.AddComponent<WorldToNGUIScreen>();
		wts.Init(mycamera, nguicamera, nguitarget);
		return wts;
	}

	public void Init(GameObject mycamera, GameObject nguicamera, GameObject nguitarget)
	{
		mycam = mycamera.GetComponent<Camera>();

		if(mycam==null )
			mycam = mycamera.GetComponentInChildren<Camera>();
		
		nguicam = nguicamera.GetComponent<Camera>();
		
		nguiview = nguicam.WorldToViewportPoint(nguitarget.transform.position);
		
		// The target's NGUI viewport position is set to 12 units in front of mycam; Update maps it
		// back through mycam every frame, so the goal follows that camera.
		nguiview.z=12f;
		
		Vector3 mypos = mycam.ViewportToWorldPoint(nguiview);
		Vector3 wpos = mypos;
	}
	
	void   Update()
	{
		if(isUpdate==false)
			return ;
		
		if(mycam==null )
			return;
 
		
		Vector3 mypos = mycam.ViewportToWorldPoint(nguiview);
		Vector3 wpos = mypos;


		// Moves at 15 units per second; within 0.2 units it stops updating and fires onMoveFinish.
		Vector3 _target_position = Vector3.MoveTowards(transform.position, wpos, 15 * Time.deltaTime);
 
		transform.position = _target_position;

		if(Vector3.Distance(transform.position,wpos) <0.2f)
		{
			OnWorldToNGUIScreenComplete();
		}
		
	 
	}

	void OnWorldToNGUIScreenComplete()
	{
		isUpdate = false;
		
		onMoveFinish();
	}

}
