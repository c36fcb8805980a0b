using UnityEngine;

/// <summary>
/// The body that the hand's animation guides along the invisible curve: each Move puts it on the
/// next point of the curve, and it stays on the last one.
/// </summary>
public class BodyScript : MonoBehaviour {
	
	//points of the invisible curve, set in the scene
	public Vector3[] curvePoints;
	
	private int nextPoint = 0;
	
	public void Move()
	{
		transform.position = curvePoints[nextPoint];
		
		if(nextPoint < curvePoints.Length - 1)
		{
			nextPoint++;
		}
	}
}
