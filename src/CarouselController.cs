using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays carElems out on an ellipse the size of the widget, turned by rotateAngle in degrees; the
/// bottom item is the centre one and the largest.
/// </summary>
public class CarouselController : MonoBehaviour 
{
	//Compoonents
	public UIWidget widget;
	public UIRoot root;

	//Child components links
	public CarouselElement[] carElems;

	//Main carousel rotation angle (in degrees)
	public float rotateAngle = 0;
	private float _prevRotateAngle = 0;
	private bool _isReposition;

	private bool _isStarted;

	private float _timer;
	
	//Recentering animation variables
	private float _recenterTo;
	private float _recenterStepPerSecond;
	private bool _isRecenter; //Are we in recenter animation phase or not


    public float minScale = 0.12f;
    public float maxScale = 0.36f;

    public float minDepth = 100;
    public float maxDepth = 200;

	//Walkthrough switch variables
	private bool _isDragStarted; //Is current drag command (sequence) started or not
	private bool _isPressed; //Button is pressed or not

	/// <summary>
	/// Called on carousel start
	/// Used for calling first Reposition call
	/// </summary>
	void Start()
	{
		if (widget == null) 
		{
			widget = NGUITools.FindInParents<UIWidget>(gameObject);
		}
		if (root == null) 
		{
			root = NGUITools.FindInParents<UIRoot>(gameObject);
		}

		// In play mode this only sets _isReposition, because _isStarted is still false; the first
		// real layout runs in the next Update.
		Reposition ();

		_timer = 0;
		_isStarted = true;
	}

	/// <summary>
	/// Called on carousel update
	/// Used for consoep recentering, repostioning activity
	/// </summary>
	void Update()
	{
		_timer += Time.deltaTime;
		
		if (_isRecenter) 
		{
			// The step is the whole remaining distance, so any recenter takes about 0.3 s; e.g.
			// -28° at 60 fps moves about -1.55° per frame.
			rotateAngle += _recenterStepPerSecond * Time.deltaTime*3.33f;
            // Passing the target ends the animation and snaps exactly onto it.
            bool isTarget = (_recenterStepPerSecond < 0) ? (rotateAngle < _recenterTo) : (rotateAngle > _recenterTo);
			if (isTarget) 
			{
				_isRecenter = false;
				rotateAngle = _recenterTo;
			}
		}

		if (_isReposition) 
		{
			_isReposition = false;
			Reposition ();
			_prevRotateAngle = rotateAngle;
		} 
		else 
		{
			// Lay out again only when the angle moved more than 0.01°.
			float delta = Mathf.Abs (rotateAngle - _prevRotateAngle);
			if (delta > 0.01f) 
			{
				Reposition ();
				_prevRotateAngle = rotateAngle;
			}
		}
	}

	/// <summary>
	/// Repositions planets in carousel
	/// </summary>
	public void Reposition()
	{
		if (Application.isPlaying && !_isStarted) 
		{
			_isReposition = true;
			return;
		}


		if (carElems != null && carElems.Length > 0) 
		{
            float angleOffset = 360.0f / carElems.Length;
			float width = widget.width * 0.5f;
			float height = widget.height * 0.5f;
			float degreesToRadians = Mathf.Deg2Rad;

			for (int i = 0; i < carElems.Length; i++) 
			{
				CarouselElement item = carElems [i];

				if (item != null) 
				{
					// Item i sits at the bottom (270°) when rotateAngle equals -i * angleOffset.
					float angle = (360 - (rotateAngle + angleOffset * i + 90)) * degreesToRadians;
					float xPos = width * Mathf.Cos (angle);
					float yPos = height * Mathf.Sin (angle);
					item.transform.localPosition = new Vector3 (xPos, yPos, 0);

					// 1 at the bottom and 0 at the top, so front items get maxScale and back items
					// minScale.
					float scaleY = 1 - (height + yPos) / (height*2);
					float scale = minScale + (maxScale - minScale) * scaleY;
					item.transform.localScale = new Vector3 (scale, scale, 1);

					float depth = 1 - (height + yPos) / (height);

					if (depth < 0.5f) 
					{
						depth = 0.5f;
					}
				}
			}
		}
	}

	/// <summary>
	/// Recenter planet carusel
	/// </summary>
	public void Recenter()
	{
		if (carElems != null && carElems.Length > 0) 
		{
			float angleOffset = 360.0f / carElems.Length;
			// e.g. five items 72° apart with rotateAngle 100: n = 1 and deltaAngle = -28.
			int n = Mathf.RoundToInt (rotateAngle / angleOffset);
			float deltaAngle = n * angleOffset - rotateAngle;
			Rotate (deltaAngle, true);
		}
	}

	public void GoLeft()
	{
	}

	public void GoRight()
	{
	}

	/// <summary>
	/// Returns unwrapped index of current central item (planet)
	/// </summary>
	public int GetCurrentCarElemIndex()
	{
		// carElems must be non-null and non-empty here. The result is not wrapped: five items and
		// rotateAngle 144 give -2, which GetCurrentIndex turns into 3.
		float angleOffset = 360.0f / carElems.Length;
		int index = -Mathf.RoundToInt (rotateAngle / angleOffset);

		return index;
	}
	
	/// <summary>
	/// Returns index of current central item (planet)
	/// </summary>
	public int GetCurrentIndex()
	{
		int index = GetCurrentCarElemIndex();

		while (index < 0)
		{
			index += carElems.Length;
		}
		while (index > carElems.Length - 1)
		{
			index -= carElems.Length;
		}

		return index;
	}

	/// <summary>
	/// Calculates angle to center for item with given angle (in degrees)
	/// Used for screeing unneded rotations (e.g. 180 degrees rotation may be false. Much better would rotate by -180 degrees)
	/// </summary>
	private float CalcRelativeAngle(float angle)
	{
		// C# % keeps the sign of the left side, so a negative rotateAngle gives a negative
		// remainder.
		float deltaAngle = angle - (Mathf.RoundToInt(rotateAngle)%360);

		if (deltaAngle > 180) 
		{
			deltaAngle -= 360;
		} 
		else if (deltaAngle < -180) 
		{
			deltaAngle += 360;
		}

		// Deltas below -160 are sent the positive way round.
		if (deltaAngle < -160)
		{
			deltaAngle += 360;
		}
	   
		return deltaAngle;
	}
	
	/// <summary>
	/// Rotates planet carousel
	/// </summary>
	/// <param name="animated">If set to <c>true</c> animate.</param>
	public void Rotate(float angle, bool animated = true)
	{
		if (animated) 
		{
			_isRecenter = true;
			// Drag shifts _recenterTo together with rotateAngle, so adding the delta gives an
			// absolute target.
			_recenterTo += angle;
			_recenterStepPerSecond = _recenterTo - rotateAngle;
		} 
		else 
		{
			// Without animation the delta is applied at once; the target moves with it, as in Drag.
			rotateAngle += angle;
			_recenterTo += angle;
		}
	}
	
	
	
	/// <summary>
	/// Recenters carousel to given link
	/// </summary>
	/// <param name="carElem">Planet.</param>
	/// <param name="animated">If set to <c>true</c> animate.</param>
	public void RecenterTo(CarouselElement carElem, bool animated = true)
	{
		if (carElems != null) 
		{
			int index = System.Array.IndexOf (carElems, carElem);

			if (index >= 0) 
			{
				RecenterTo(index, animated);
			}
		}
	}
	
	/// <summary>
	/// Recenters carousel to item with given array index
	/// </summary>
	private void RecenterTo(int carElemIndex, bool animated = true)
	{
		if (carElems != null) 
		{
			float angleOffset = 360.0f / carElems.Length;
			float angle = -carElemIndex * angleOffset;

			angle = CalcRelativeAngle(angle);

			Rotate (angle, animated);
		}
	}

	/// <summary>
	/// Called when clicked on planet with Click() method of UIForwardMessage
	/// </summary>
	public void Click(CarouselElement carElem)
	{
		int index = System.Array.IndexOf (carElems, carElem);

		if (index >= 0) 
		{
			float angleOffset = 360.0f / carElems.Length;
			float angle = -index * angleOffset;

			angle = CalcRelativeAngle (angle);

			// Within 8° of centre the click counts as choosing the item; otherwise the item is
			// first rotated to the centre.
			if (Mathf.Abs (angle) < 8) 
			{
				OnCarElemClick (carElem);
			} 
			else 
			{
				RecenterTo (index, true);
			}
		}
	}

	private void OnCarElemClick(CarouselElement carElem)
	{
		Dictionary<string,string> eventData = new Dictionary<string, string>();
		eventData.Add("time_before", _timer.ToString());
		
		
	}
	
#region Walkthrough
	
	/// <summary>
	/// Called when button pressed or depressed with OnPress() method of UIForwardMessage
	/// </summary>
	public void Press(bool pressed)
	{
		_isPressed = pressed;

		//Reset drag
		_isDragStarted = false;

		if (_isPressed) 
		{
			//Stop recentering where it is, so the next recenter starts from here
			_isRecenter = false;
			_recenterTo = rotateAngle;

		} 
		else 
		{
			//Recenter carousel to nearest planet
			Recenter();
		}
	}

	/// <summary>
	/// Called on drag commant received with OnDrag() method of UIForwardMessage
	/// </summary>
	public void Drag(Vector2 delta)
	{
		if (_isPressed) 
		{
			if (delta.x != 0) 
			{
				if(_isDragStarted)
				{
					// Converts screen pixels to UIRoot units, so a drag across the full widget
					// width turns 180°; e.g. activeHeight 720 on a 1440 px screen, 100 px over a
					// 500-wide widget: 18°.
					float pixelSize = (float)root.activeHeight / Screen.height;
					float angle = delta.x / widget.width * pixelSize * 180; 
					rotateAngle -= angle;
					// Move the target by the same amount so a later recenter delta stays relative
					// to the dragged angle.
					_recenterTo -= angle;	
				}
				else
				{
					// The first non-zero horizontal delta after a press only starts the drag and
					// is not applied.
					_isDragStarted = true;
				}
			}
		}
	}
#endregion
}
