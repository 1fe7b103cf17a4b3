/*
 * Rotates a target object around its local Y axis as the user drags horizontally with the left
 * mouse button or the first touch. Pressing on this UI element always arms rotation, while
 * hovering arms it only when OnlyWhenMouseOn is set. Update turns each frame's horizontal pointer
 * movement into yaw, using the lastMousePos and orgRotate that OnPointerDown seeds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 旋转特效
/// </summary>
public class ZUIPointerRotate : MonoBehaviour ,IPointerDownHandler,IPointerEnterHandler,IPointerExitHandler {
	public enum RotateType
	{
		YAxle
	}
    public GameObject RotateTarget;
    /// <summary>
    /// 旋转类型
    /// </summary>
    public RotateType Type;
    /// <summary>
    /// 只有鼠标在UIItem上面才会进行旋转
    /// </summary>
    public bool OnlyWhenMouseOn;
    /// <summary>
    /// 灵敏度
    /// </summary>
    public float Sensitivity = 50;

	bool isMouseIn;
	bool isMouseDown;
	Vector3 lastMousePos;
	Vector3 orgRotate;

	public void OnPointerEnter(PointerEventData eventData)
	{
		if(RotateTarget == null)
		{
			return;
		}

		if(!OnlyWhenMouseOn)
		{
			return;
		}

		isMouseIn = true;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if(RotateTarget == null)
		{
			return;
		}

		isMouseDown = true;
		if(Input.GetMouseButton(0))
		{
			lastMousePos = Input.mousePosition;
		}
		else if(Input.touchCount > 0)
		{
			lastMousePos = Input.GetTouch(0).position;
		}

		orgRotate = RotateTarget.transform.localRotation.eulerAngles;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if(!OnlyWhenMouseOn)
		{
			return;
		}
		isMouseIn = false;
	}
	
	void Update()
	{
		if(RotateTarget == null)
		{
			return;
		}

		// Down
		if (Input.GetMouseButtonUp(0))
		{
			isMouseDown = false;
		}else if(Input.touchCount>0)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Ended)
			{
				isMouseDown = false;
			}
		}

		// Move
		if (!Input.GetMouseButton(0) && Input.touchCount<=0)
		{
			return;
		}

		if (isMouseIn || isMouseDown)
		{
			if(RotateTarget!=null)
			{
				Vector3 thisMousePos = Vector3.zero;

				if(Input.GetMouseButton(0))
				{
					thisMousePos = Input.mousePosition;
				}
				else
				{
					thisMousePos = Input.GetTouch(0).position;
				}

				switch(this.Type)
				{
					case RotateType.YAxle:
						{

							// Dragging right gives negative yaw: with Sensitivity 50, a 20-pixel
							// move right adds (-20)*50/100 = -10 degrees.
							orgRotate.y += (lastMousePos.x - thisMousePos.x) * this.Sensitivity/100;

							RotateTarget.transform.localRotation = Quaternion.Euler(orgRotate);
						}
					break;
				}

				// Storing the position makes the next frame use only the movement since this one.
				lastMousePos = thisMousePos;
			}
		}
	}

    void OnDestroy()
    {
        this.RotateTarget = null;
    }


}
