/*
 * Animates a renderer's texture offset in steps. Start scales the texture to one cell of a ColNum
 * by RowNum grid. With both speeds zero, Update walks the cells column by column, then row by row;
 * otherwise it scrolls x and y by their speeds, or by one cell for an axis whose speed is zero.
 * ScrollViewRollAni drives any child named ScrollBar from 0 to 1 through OnValueUpdate.
 */
using UnityEngine;

public class sequence_animation : MonoBehaviour {


	public int RowNum = 1;
	public int ColNum = 2;
	public float xSpeed;
	public float ySpeed;

	int colnum = 0;
	int rownum = 0;
	float x = 0f;
	float y = 0f;
	public float time = 0.5f;
	float _time = 0f;
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTextureScale = new Vector2 (1 / (float)ColNum,1 /(float)RowNum);
	}
	public float LeftMoveSpeed;
	private void ScrollViewRollAni()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 10, "delay", 1, "onupdate", "OnValueUpdate", "oncomplete", "EndValueChange"));
	}
	
	void OnValueUpdate(float value)
	{
		Transform[] list = transform.GetComponentsInChildren<Transform>();
		foreach (Transform trans in list)
		{
			if(trans.name.CompareTo("ScrollBar") == 0)
			{
				UIScrollBar scrollBar = trans.GetComponent<UIScrollBar>();
				if (scrollBar != null)
				{
					scrollBar.value = value;
				}
			}
		}
	}
	

	// Update is called once per frame
	void Update () {
		// Grows by 0.1 per frame, not per second, so time 0.5 gives a step about every five
		// frames.
		_time += 0.1f;
		if(_time < time)
			return;
		else
			_time = 0;
		if(xSpeed == 0 && ySpeed == 0){
			colnum++;
			if(colnum >= ColNum){
				colnum = 0;
				rownum ++ ;
				if(rownum >= RowNum)
					rownum = 0;
			}

			// Example with ColNum 2 and RowNum 1: offsets alternate between (0.5, 0) and (0, 0).
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(colnum*1f / ColNum,rownum * 1f/ RowNum);
		}
		else{

			if(xSpeed == 0){
				x+= 1f/ColNum;
				// Offsets reset to 0 once they pass 1; x also resets past -1.
				if(x > 1 || x < -1)
					x = 0;
			}else if(xSpeed != 0){
				x+= xSpeed;
				if(x > 1.0f || x < -1.0f)
					x = 0.0f;
			}
			
			if(ySpeed == 0){
				y +=1f /RowNum;
				if(y > 1f)
					y = 0;
			}else if(ySpeed != 0){
				y+= ySpeed;
				if(y > 1f)
					y = 0;
			}
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x,y);
		}
	}

}
