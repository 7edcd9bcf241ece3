using UnityEngine;

/// <summary>
/// Serialized so the theme list can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class FcDataTheme
{
	/// <summary>
	/// Display title of the theme.
	/// </summary>
	public string        title;   // Заголовок
	public string        url;     // ссылка на сайт
	public FcDataPart[]  parts;   // Параметры отдельных частей
}	
