/*
 * Base panel that shows a welcome label. After ShowWin it waits one second of frame time before
 * calling OnShowWin, which subclasses override. Update drives UpdateAdvance every frame, and
 * CutsomDeActivate closes the panel and, if a win was shown, sends GoNext to target. It also runs
 * in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DrgPanel : MonoBehaviour
{
	// Передать управление дальше
	public GameObject target;
	
	public UILabel labelWelcome;
	public UILabel labelWin;
	
	// Системные переменные
	private bool showWin; // Флаг показа победы
	private float winTime; // Время
	private bool wasWinning;
	
	public void CutsomDeActivate()
	{
		OnClose();
		
		if (wasWinning) 
		{
			wasWinning = false;
			OnCloseWin();
		}
	}
	
	public void CutsomActivate()
	{
		OnOpen();
	}
	
	public virtual void ShowStart() {}
	
	public virtual void ShowWin()
	{
		showWin = true;
		wasWinning = true;
	}
	
	public virtual void UpdateAdvance() 
	{
		UpdateWin();
		UpdateMusic();
	}
	
	public virtual void UpdateWin()
	{
		if (!showWin) return;
		
		winTime += Time.deltaTime;
		
		// winTime is only reset in OnShowStart, so after the first second OnShowWin fires on every
		// later frame.
		if (winTime < 1f) return;
		
		OnShowWin();
	}
	
	public virtual void UpdateMusic()
	{
		
	}
	
	// Сброс состояния
	public virtual void OnShowStart()
	{
		winTime = 0f;
		showWin = false;
		wasWinning = false;
		labelWelcome.enabled = true;
		labelWin.enabled = false;
	}
	
	public virtual void OnShowWin()
	{
		
	}
	
	public virtual void OnOpen()
	{
		
	}
	
	public virtual void OnClose()
	{
		
	}
	
	public virtual void OnCloseWin()
	{
		if (target != null) target.SendMessage("GoNext");
	}

	void Start ()
	{
		OnShowStart();
	}
	
	void Update ()
	{
		UpdateAdvance();
	}
}
