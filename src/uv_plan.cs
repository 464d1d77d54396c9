/*
 * Scrolls the renderer's main texture offset by m_SpeedU and m_SpeedV per second.
 */
using UnityEngine;

public class uv_plan : MonoBehaviour
{
	public float m_SpeedU = 0.1f;
	public float m_SpeedV = -0.1f;
	Vector2 m_CurUV;
	
	// Update is called once per frame
	void Update ()
	{
		m_CurUV.x += Time.deltaTime * m_SpeedU;
		m_CurUV.y += Time.deltaTime * m_SpeedV;

		// Each coordinate drops by 1 once above 1; values below zero are left as they are.
		if (m_CurUV.x>1)
		{
			m_CurUV.x-=1;	
		}

		if (m_CurUV.y>1)
		{
			m_CurUV.y-=1;	
		}

        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().material.mainTextureOffset = m_CurUV;
        }

	}
}
