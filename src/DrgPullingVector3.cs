/*
 * Serializable holder for a target vector, a current vector and a pulling factor limited to the
 * range 0 to 1 in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class DrgPullingVector3
{
	public Vector3 to = Vector3.zero;
	public Vector3 current = Vector3.zero;
	[Range(0f, 1f)]
	public float pulling = 0.1f;
	
	public void Update(float _time)
	{}
	
	public void Reset(Vector3 _position) 
	{}
	
	public void Stop() 
	{}
}
