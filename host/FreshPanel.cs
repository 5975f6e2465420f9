// A button of the scene that makes its panel anew at each press, for the game's panels that destroy themselves
// when they close: the host builds a fresh one and sends it the function that opens it, if any.
using System;
using UnityEngine;

public class FreshPanel : MonoBehaviour
{
	public Func<GameObject> make;
	public string function;

	void OnClick()
	{
		GameObject panel = make();
		if (function != null)
		{
			panel.SendMessage(function);
		}
	}
}
