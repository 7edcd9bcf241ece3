/*
 * A titled theme holding its parts, empty by default.
 */
using UnityEngine;

[System.Serializable]
public class FcThemeData
{
	public string title;    // Заголовок темы
	public FcPartData[] parts = new FcPartData[0];    // Части
}
