/*
 * Spawns a randomly chosen prefab from the first nine entries of Effects at this object's
 * position.
 */
using UnityEngine;
using DG.Tweening;


public class ButtonWowEffect : MonoBehaviour
{
	public GameObject[] Effects;

	// Update is called once per frame
	void Update()
	{

	}

	public void StartWow()
	{
		int randomNumber = UnityEngine.Random.Range(0, 9);	
		Instantiate(Effects[randomNumber], transform.position, transform.rotation);
	}
}
