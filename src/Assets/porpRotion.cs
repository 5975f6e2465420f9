using UnityEngine;

public class porpRotion : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Adds 5 degrees per frame, so the spin speed depends on frame rate.
		Quaternion ea = Quaternion.Euler(0f,transform.eulerAngles.y + 5f,0f);
	    transform.localRotation = ea;
	}
}
