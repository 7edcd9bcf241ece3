/*
 * Keeps the count of remaining correct items and writes it to scoreLabel. It also shows the win or
 * loss text and plays the click sound for DrgFinder. Update hides the score label once the count
 * is zero or below and shows it again when the count is positive.
 */
using UnityEngine;

public class DrgScore : MonoBehaviour
{
	public int score;
	
	public GameObject scoreLabel;
	
	// Сообщение панели
	public UILabel panelLabel;
	
	// Звуки
	public GameObject soundWin;
	public GameObject soundLoose;
	public GameObject soundClick;
	
	// Финальное сообщение
	public string textWin = string.Empty;
	public string textLoose = string.Empty;
	
	public void ResetScore(int _score)
	{
		score = _score;
		UpdateScore();
	}
	
	public void Down()
	{
		score--;
		UpdateScore();
	}
	
	public void ShowWin() 
	{
		if (panelLabel != null) panelLabel.text = textWin;
	}
	
	public void ShowLoose() 
	{
		if (panelLabel != null) panelLabel.text = textLoose;
	}
	
	public void UpdateScore()
	{
		scoreLabel.GetComponent<UILabel>().text = score.ToString();
	}
	
	public void PlaySoundClick()
	{
		// Plays through the audio component shortcut on the sound object.
		if (soundClick != null) { soundClick.audio.Play(); }
	}
	
	void Update ()
	{
		if (score > 0 && !scoreLabel.gameObject.activeSelf) scoreLabel.gameObject.SetActive(true);
		if (score <= 0 && scoreLabel.gameObject.activeSelf) scoreLabel.gameObject.SetActive(false);
	}
}
