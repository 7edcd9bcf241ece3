/*
 * Extends DrgFindObject with a letter and a label, and also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DrgFindChar : DrgFindObject
{
	[HideInInspector] public UILabel uiLabel;
	
	public string letter = string.Empty;
}
