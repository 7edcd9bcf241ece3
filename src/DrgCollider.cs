/*
 * Raises OnClickEvent with this GameObject when OnClick runs, so one handler can tell many
 * colliders apart.
 */
using UnityEngine;

public class DrgCollider : MonoBehaviour
{
	// Событие нажатия
	public delegate void ActionClick(GameObject _child);
	
	// Подписка
	public event ActionClick OnClickEvent;
	
	// Проход
	protected virtual void OnClick()
	{
		if (OnClickEvent != null) OnClickEvent(gameObject);
	}
}
