/*
 * Snaps any object dropped onto it to its own position and logs the drop.
 */
using UnityEngine;

public class FCSlot : MonoBehaviour 
{
	void OnDrop(GameObject go)
	{
		print("OnDrop:" + go);
		go.transform.position = transform.position;
	}
}
