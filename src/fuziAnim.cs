/*
 * Rocks the object about its Z axis. It eases toward 45 degrees until the angle leaves the band
 * from 329 through 30, then eases toward -45 (read back as 315) until it leaves the band from 330
 * through 31, and repeats at a rate of 0.5 times the frame time.
 */
using UnityEngine;

public class fuziAnim : MonoBehaviour {
	float stopTime;
	bool RowLeft = true;
	float currentRotationAngle;
	void Start () {
	
	}
	void Update () {
		if(RowLeft)
		{
			if(transform.eulerAngles.z < 30 || (transform.eulerAngles.z <=360 && transform.eulerAngles.z>=329))
			{
				
				currentRotationAngle = transform.eulerAngles.z;
				currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, 45,0.5f*Time.deltaTime);
				transform.rotation = Quaternion.Euler(0f,transform.eulerAngles.y,currentRotationAngle);
				
			} else {
				RowLeft = false;
				stopTime = 0.3f;
			}
		} else {
			if(transform.eulerAngles.z > 330 || (transform.eulerAngles.z>=0 && transform.eulerAngles.z<=31))
			{
				currentRotationAngle = transform.eulerAngles.z;
				currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, -45f,0.5f*Time.deltaTime);
				transform.rotation = Quaternion.Euler(0f,transform.eulerAngles.y,currentRotationAngle);
			} else {
				RowLeft = true;
				stopTime = 0.3f;
			}
		}
	}
}
