using UnityEngine;

public class DrgUiButtonEvent : MonoBehaviour
{
	public delegate void EventAction(GameObject _go);

	public event EventAction OnMyClick;

	void OnClick()
	{
		// Passes its own object, so one handler can serve several buttons.
		if (OnMyClick != null) OnMyClick(gameObject);
	}
}
