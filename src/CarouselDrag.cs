/*
 * Forwards NGUI click, drag and press events from this object to a CarouselController. In Start,
 * it fills an unassigned controller or planet reference by searching the parent objects.
 */
using UnityEngine;

public class CarouselDrag : MonoBehaviour 
{
	public CarouselController controller;
	public CarouselElement planet;
	
	void Start()
	{
		if (controller == null) 
		{
			controller = NGUITools.FindInParents<CarouselController>(gameObject);
		}
		if (planet == null) 
		{
			planet = NGUITools.FindInParents<CarouselElement>(gameObject);
		}
	}
	
	void OnClick()
	{
		if (controller != null && planet != null) 
		{
			controller.Click (planet);
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		controller.Drag (delta);
	}
	
	void OnPress(bool isDown)
	{
		controller.Press (isDown);
	}
}
