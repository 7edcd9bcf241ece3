/*
 * A carousel item that forwards its own NGUI click, drag and press events to the
 * CarouselController. Each frame, it enables its Animator only while it is the element at the
 * controller's current centered index.
 */
using UnityEngine;

public class CarouselElement : MonoBehaviour
{
	public CarouselController controller;
	public UITexture text;
	public UIPanel panel;

	void Start()
	{
		panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (controller == null) 
		{
			controller = NGUITools.FindInParents<CarouselController>(gameObject);
		}
	}
	
	void OnClick()
	{
		if (controller != null) 
		{
			controller.Click (this);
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

    void Update()
    {

        if (this == controller.carElems[controller.GetCurrentIndex()])
        {
            GetComponent<Animator>().enabled = true;

        }
        else
        {
            GetComponent<Animator>().enabled = false;
            
        }
    }
}
