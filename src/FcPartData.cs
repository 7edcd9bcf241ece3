/*
 * One part: its proposals, an image and a time value defaulting to 50.
 */
using UnityEngine;

[System.Serializable]
public class FcPartData
{
    public FcProposalData[]   proposals = new FcProposalData[0];  // Предложения
	public Sprite       image;                // Картинка
	public float        time = 50;            // Время
}
