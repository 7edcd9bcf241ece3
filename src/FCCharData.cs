/*
 * Serializable pair of a letter and its sprite name, both starting empty.
 */
using UnityEngine;

[System.Serializable]
public class FCCharData
{
	public string currentChar = string.Empty;
	public string spriteName  = string.Empty;
}
