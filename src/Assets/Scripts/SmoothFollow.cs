using UnityEngine;

// The Main Camera's follow script. Each LateUpdate it sits distance behind and height above its target (a look object riding
// with the hero), RightNumber to the side, and looks at turnLeftLook (the hero). speed, set by csTempleRun from the run speed,
// is the share of a turn the camera swings round each frame; speedCame the share of a height change made each frame.
// isSmer: the stumble shake is on, so the shake csTempleRun gave the camera this frame is kept.
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public Transform turnLeftLook;
	public float distance = 4f;
	public float height = 0.8f;
	public float RightNumber = 0f;
	public float speed = 1f;
	public float speedCame = 0.2f;
	public bool isSmer = false;

	private bool placed = false;
	private float currentAngle;
	private float currentHeight;
	private Vector3 lastPosition;

	void LateUpdate()
	{
		if (!target)
		{
			placed = false;
			return;
		}
		Vector3 shake = transform.position - lastPosition;
		if (!placed)
		{
			currentAngle = target.eulerAngles.y;
			currentHeight = height;
			shake = Vector3.zero;
			placed = true;
		}
		currentAngle = Mathf.LerpAngle(currentAngle, target.eulerAngles.y, Mathf.Clamp01(speed));
		currentHeight = Mathf.Lerp(currentHeight, height, Mathf.Clamp01(speedCame));
		Quaternion rotation = Quaternion.Euler(0f, currentAngle, 0f);
		Vector3 pos = target.position - rotation * Vector3.forward * distance + rotation * Vector3.right * RightNumber;
		pos.y = target.position.y + currentHeight;
		transform.position = pos;
		transform.LookAt(turnLeftLook ? turnLeftLook : target);
		if (isSmer)
		{
			transform.position += shake;
		}
		lastPosition = transform.position;
	}
}
