// Stands in for NGUI's button scripts (UIButton, UIImageButton, UIButtonMessage, UIButtonOffset, UIButtonActivate): called members only, plus the game's additions.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// A button takes input while it is enabled and its collider is on
	public bool isEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return enabled && (c == null || c.enabled);
		}
		// Only the collider is switched here; NGUI's UIButton also recolours its tween target when
		// it is enabled or disabled.
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null)
			{
				c.enabled = value;
			}
		}
	}

	// No colour tint: nothing in the game sets one. Subclasses (YYUIButton) add their states.
	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	protected virtual void OnPress(bool isPressed)
	{
	}

	protected virtual void OnHover(bool isOver)
	{
	}
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	void OnEnable()
	{
		SetSprite(normalSprite);
	}

	void OnHover(bool isOver)
	{
		SetSprite(isOver ? hoverSprite : normalSprite);
	}

	void OnPress(bool isPressed)
	{
		SetSprite(isPressed ? pressedSprite : normalSprite);
	}

	// Game's addition: show the normal sprite again (after the button was re-activated or its sprites changed)
	public void retryButtonImage()
	{
		SetSprite(normalSprite);
	}

	void SetSprite(string sprite)
	{
		if (target == null)
		{
			UISprite[] sprites = GetComponentsInChildren<UISprite>();
			target = sprites.Length > 0 ? sprites[0] : null;
		}
		if (target != null && !string.IsNullOrEmpty(sprite))
		{
			target.spriteName = sprite;
		}
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	void OnClick()
	{
		if (trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	void OnHover(bool isOver)
	{
		if (trigger == (isOver ? Trigger.OnMouseOver : Trigger.OnMouseOut))
		{
			Send();
		}
	}

	void OnPress(bool isPressed)
	{
		if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease))
		{
			Send();
		}
	}

	// Sends functionName to the target (or this object) with this button's object as argument
	void Send()
	{
		if (!enabled || string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject go = target != null ? target : gameObject;
		if (includeChildren)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
			{
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIButtonOffset : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 pressed = new Vector3(2f, -2f, 0f);
	public float duration = 0.2f;

	Vector3 mPos;

	void Start()
	{
		UpdateOriginPosition();
	}

	void OnPress(bool isPressed)
	{
		if (!enabled)
		{
			return;
		}
		if (tweenTarget == null)
		{
			UpdateOriginPosition();
		}
		TweenPosition.Begin(tweenTarget.gameObject, duration, isPressed ? mPos + pressed : mPos);
	}

	// Game's addition: re-record the rest position (after the game moved the button)
	public void UpdateOriginPosition()
	{
		if (tweenTarget == null)
		{
			tweenTarget = transform;
		}
		mPos = tweenTarget.localPosition;
	}
}

// NGUI's UIButtonActivate: a click shows (or hides) the target, as the scenes open their panels.
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		if (target != null)
		{
			NGUITools.SetActive(target, state);
		}
	}
}
