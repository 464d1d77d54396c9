/*
 * Draws a Matrix4x4 as a 4x4 grid of GUI labels inside a rectangle.
 */
using UnityEngine;


public class My_Reflect_Matrix {
	public static int dx = 80;
	public static int dy = 30;
	
	public static void DisplayMatrix(Matrix4x4 m, Rect r){
		GUI.BeginGroup(r);
		// column headers
		GUI.Label(new Rect(0, 0, 90, 25), "Row&Col");
		for (int i=0; i<4; i++){
			GUI.Label(new Rect(0, i*dy+10+20, 40, 25),"  R:" + i+ "");
			for (int j=0; j<4; j++){
				// Example: m[1,2] is drawn at x 210, y 60.
				GUI.Label(new Rect(dx*j+50, i*dy+20+10, 70, 25), m[i,j] + "");
			}
		}
		GUI.EndGroup();
	}

}
