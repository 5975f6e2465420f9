using UnityEngine;

// The settings panel's three sliders (sensitivity, music, sound): each thumb is dragged along x between left and right.
// readOver puts the thumbs where the read settings are; a thumb moved by a drag changes its setting, which is saved.
public class DragButton : MonoBehaviour
{
	public Transform sensitivityButton;
	public Transform musicButton;
	public Transform soundButton;
	public float left = -100f;
	public float right = 100f;
	private bool isRead = false;

	public void readOver()
	{
		Place(sensitivityButton, TempRunInfo.Sensitivity);
		Place(musicButton, TempRunInfo.MusicVolume);
		Place(soundButton, TempRunInfo.SoundVolume);
		isRead = true;
	}

	void Update()
	{
		if (!isRead)
		{
			return;
		}
		if (Moved(sensitivityButton, ref TempRunInfo.Sensitivity) | Moved(musicButton, ref TempRunInfo.MusicVolume) | Moved(soundButton, ref TempRunInfo.SoundVolume))
		{
			TempRunInfo.linshiSond = TempRunInfo.SoundVolume;
			TempRunInfo.UpdateOpreation();
		}
	}

	void Place(Transform button, float value)
	{
		Vector3 pos = button.localPosition;
		pos.x = Mathf.Lerp(left, right, value);
		button.localPosition = pos;
	}

	bool Moved(Transform button, ref float value)
	{
		float x = Mathf.Clamp(button.localPosition.x, left, right);
		if (Mathf.Abs(x - Mathf.Lerp(left, right, value)) < 0.01f)
		{
			return false;
		}
		value = (x - left) / (right - left);
		Place(button, value);
		return true;
	}
}
