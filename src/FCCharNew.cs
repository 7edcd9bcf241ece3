/*
 * Letter tile that eases 30% of the remaining distance per frame toward a slot's world position
 * when placed, or otherwise toward its home local position, and forwards clicks to FCController.
 */
using UnityEngine;

public class FCCharNew : MonoBehaviour 
{
	public string       currentChar = null;
	public Vector3      position;
	public Transform    slot;
	public bool         current;
	public FCController chars;

	void Start()
    {
		position = transform.localPosition;
	}
	
	void Update()
    {
		if(slot != null)
			transform.position += (slot.position - transform.position) * 0.3f;
		else
			transform.localPosition += (position - transform.localPosition) * 0.3f;

		GetComponent<UILabel>().text = currentChar;
		// Tiles holding an empty string take no clicks.
		collider.enabled             = currentChar != string.Empty;
	}

	public void OnClick()
	{
		if(chars != null)
			chars.OnCharPress(gameObject);
	}

	public void setChar(string chr, string spriteName, Vector3 pos)
	{
		currentChar                = chr;
		transform.localPosition    = pos;
	}
}
