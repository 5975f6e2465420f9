// Stands in for NGUI's UIDragCamera, UIDraggableCamera and UIDragObject: called members only, plus the game's additions (mangshen, mScroll).
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed)
	{
		if (enabled && draggableCamera != null)
		{
			draggableCamera.Press(isPressed);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && draggableCamera != null)
		{
			draggableCamera.Drag(delta);
		}
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = new Vector2(1f, 1f);
	// Game's addition: while true the game's own script moves the camera; drags and momentum are ignored
	public bool mangshen;
	// Game's addition: momentum left from the last drag (1 after a drag, falling to 0); the game zeroes it after placing the camera
	public float mScroll;

	Vector3 mMomentum;
	bool mPressed;

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
		if (isPressed)
		{
			mScroll = 0f;
		}
	}

	// The camera moves against the drag, so the content follows the finger
	public void Drag(Vector2 delta)
	{
		if (mangshen)
		{
			return;
		}
		mMomentum = new Vector3(-delta.x * scale.x, -delta.y * scale.y, 0f);
		transform.localPosition = transform.localPosition + mMomentum;
		mScroll = 1f;
	}

	void Update()
	{
		if (mangshen || mPressed || mScroll <= 0f)
		{
			return;
		}
		transform.localPosition = transform.localPosition + mMomentum * mScroll;
		mScroll = Mathf.Max(0f, mScroll - Time.deltaTime * 5f);
	}
}

// NGUI's UIDragObject: dragging the object moves the target with the finger, scaled per axis.
public class UIDragObject : MonoBehaviour
{
	public Transform target;
	public Vector3 scale = Vector3.one;

	void OnDrag(Vector2 delta)
	{
		if (enabled && target != null)
		{
			target.localPosition = target.localPosition + Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
		}
	}
}
