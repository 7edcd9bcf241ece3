/*
 * Holds a label and a UI camera reference; its update and click handlers do nothing.
 */
using UnityEngine;

public class FCChar3D : MonoBehaviour
{
	public GameObject label;
	public Camera uiCamera;

	void Update()
	{
	}

	void OnMouseDown()
	{
	}
}
