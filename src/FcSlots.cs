/*
 * Each frame, in the editor as well, enables only the first avalible slot sprites; a value of 3
 * shows slots 0 to 2.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcSlots : MonoBehaviour {

	[Range(0, 7)]
	public int avalible;
	public UI2DSprite[] slots = new UI2DSprite[7];

	private void Update()
	{
		for( int i=0; i<slots.Length; i++)
			slots[i].enabled = (i < avalible);
	}

}
