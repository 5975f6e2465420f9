using UnityEngine;

public class csGold : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turn scales with frame time, so spin speed does not depend on frame rate.
		transform.RotateAround(Vector3.up,5*Time.deltaTime);
	}
}
