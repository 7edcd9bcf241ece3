/*
 * Serializable countdown. Start sets residue to time and stores a single callback, each Update
 * subtracts the frame time, and at zero the callback runs once and is then cleared. Stop drops the
 * callback without firing it.
 */
using UnityEngine;

[System.Serializable]
public class DrgTimer
{
	public float time = 1f;
	public float residue = 1f;
	
	public delegate void EventComplete();
	
	public event EventComplete OnComplete;
	
	public void Start(EventComplete _OnComplete) 
	{
		OnComplete = _OnComplete;
		residue = time;
	}
	
	public void Stop()
	{
		OnComplete = null;
		residue = 0f;
	}
	
	public void Update()
	{
		if (residue <= 0f) return;
		
		residue -= Time.deltaTime;
		if (residue <= 0f)
		{
			residue = 0f;
			
			if (OnComplete != null) OnComplete();
			
			OnComplete = null;
		}
	}
}
