// Stand-in for the NGUI widgets the menu uses (global namespace): labels, sprites, panels, the scroll
// view's drag notifications (raised by the host), centring on a child, and the button message that
// a click sends to its target.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget { }

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
	public int sortingOrder;
}

public class UIScrollView : MonoBehaviour
{
	public Action onDragStarted;
	public Action onDragFinished;
	public Action onStoppedMoving;
}

/// <summary>Sits on the grid of a scroll view; centring moves the scroll view (the grid's parent).</summary>
public class UICenterOnChild : MonoBehaviour
{
	public Action onFinished;

	public void CenterOn(Transform target)
	{
		Transform view = transform.parent;
		view.localPosition = new Vector3(-(target.localPosition.x + transform.localPosition.x), view.localPosition.y, view.localPosition.z);
		if (onFinished != null) onFinished();
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	private void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}
