/*
 * Shows its letter only when it is slotted or when its tracked object's renderer is on screen.
 * Slotted letters close 10% of the gap each frame, and the others sit over the object. A press
 * passes the letter to FCWord.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class FCChar : MonoBehaviour
{
	public string wordChar; // Символ
	public GameObject position;
	public FCWord     word;
	public Transform  slot;

	void Start()
	{ 
		UIEventListener.Get(gameObject).onPress += OnMyPress;
	}

	void Update()
	{
		GetComponentInChildren<UILabel>().text = wordChar;
		bool dis = slot != null || (position != null && Camera.main != null && position.GetComponent<MeshRenderer>().isVisible);
		GetComponent<UIWidget>().alpha = dis ? 1 : 0;

		if(dis)
		{
			if(slot != null)
				transform.position += (slot.position - transform.position) * 0.1f;
			else
			{
				Vector3 tmp   = Camera.main.WorldToScreenPoint(position.transform.position);
				// Moves the origin from the bottom-left corner to the screen centre, so (960,540)
				// on a 1920x1080 screen becomes (0,0).
				tmp.x        -= Screen.width / 2;
				tmp.y        -= Screen.height / 2;
				tmp.z         = 0;

				transform.localPosition = tmp;
			}
		}
	}

	void OnMyPress(GameObject go, bool press)
	{
		if(word && press)
		{
			word.addChar(this);
		}
	}
}
