/*
 * Destroys its own game object after one second, counting only while play runs.
 */
using UnityEngine;

public class SelfDelete : MonoBehaviour {
	private float DeleteTime = 1f;

	void Start () {
	
	}
	
	void Update () {
	   if(!TempRunInfo.isStopPlayGame) {
			DeleteTime -= Time.deltaTime;
			if (DeleteTime <= 0) {
				Destroy(transform.gameObject);
			}
		}
	}
}
