/*
 * Extends the NGUI button so that it swaps the background sprite name to match the button's state.
 * Disabling or enabling the component also sets isEnabled. Press and hover only change the sprite
 * while isEnabled is true, and release or hover-out restore the enabled sprite.
 */
using UnityEngine;

// NGUI's UIButton does not allow unselectable button, this class derive this functionality
// NGUI   UIButton(button script)      UIButton+UIButtonColor+UIButtonOffset+UIButtonPlaySound (game object)
// Custom YYUIButton(button script)    YYUIButton(game object)
public class YYUIButton : UIButton
{
	public UISprite background;
	
	public string backgroundOnDisabled;
	public string backgroundOnEnabled;
	public string backgroundOnPressed;
	public string backgroundOnHover;
	
	public Animation animationOnPressed;
	public Animation animationOnHover;
	
	override protected void OnDisable()
	{
		base.OnDisable();
		
		// isEnabled is set false here so that OnPress and OnHover leave the sprite alone while the
		// component is disabled.
		isEnabled = false;
		if (backgroundOnDisabled != null && background != null)
		{
			background.spriteName = backgroundOnDisabled;			
		}
	}	
	
	override protected void OnEnable()
	{
		base.OnEnable();
		
		isEnabled = true;
		if (backgroundOnEnabled != null && background != null)
		{
			background.spriteName = backgroundOnEnabled;
		}
	}
	
	override protected void OnPress(bool isPressed)
	{
		base.OnPress(isPressed);
		
		if (isEnabled)
		{
			if (isPressed)
			{
				if (backgroundOnPressed != null && background != null)
				{
					background.spriteName = backgroundOnPressed;			
				}	
			}
			else
			{
				if (backgroundOnEnabled != null && background != null)
				{
					background.spriteName = backgroundOnEnabled;
				}	
			}
		}
	}
	
	override protected void OnHover(bool isOver)
	{
		base.OnHover(isOver);
		
		if (isEnabled)
		{
			if (isOver)
			{
				// An empty hover name leaves the sprite unchanged, while the other sprite names
				// are applied whenever they are non-null.
				if (!string.IsNullOrEmpty(backgroundOnHover) && background != null)
				{
					background.spriteName = backgroundOnHover;			
				}	
			}
			else
			{
				if (backgroundOnEnabled != null && background != null)
				{
					background.spriteName = backgroundOnEnabled;
				}	
			}
		}
	}
}
