/*
 * On start, loads the scene selection screen asynchronously through PanelManager's coroutine.
 */
using UnityEngine;

public class FcPreloader : MonoBehaviour
{

	private void Start()
	{
		Debug.Log("1111111111");
		StartCoroutine(PanelManager.instance.LoadSceneAsync("Scene Select"));
	}

	private void Update()
	{
	}
}
