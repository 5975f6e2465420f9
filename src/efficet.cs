/*
 * Turns this object to the camera's yaw each frame while Camer is set. With isWu false it is
 * parked at height 9999 above the camera, and with isWu true it sits on the camera. For isPorp
 * objects isWu lasts about two seconds, as efficTime counts down and then clears it.
 */
using UnityEngine;

public class efficet : MonoBehaviour {
    public GameObject Camer;
    void Start()
    {
		if(isPorp)
		{
			efficTime = 2;
		}
    }
	public bool isPorp;
    public bool isWu;
    float efficTime;
    void Update()
    {        
        if(Camer)
        {
			float wantedRotationAngle = Camer.transform.eulerAngles.y;
            float currentRotationAngle = transform.eulerAngles.y;
            // LerpAngle with t = 1 returns the target, so this copies the camera's yaw exactly.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, 1f);
            Quaternion currentRotation =  Quaternion.Euler(0f, currentRotationAngle, 0f);
            if(!isWu)
            {
                Vector3 Vec3 = Camer.transform.position;
                Vec3.y = 9999f;
                transform.position = Vec3;
                transform.Translate(Vector3.forward*1.5f);
                transform.localRotation = currentRotation;
            } else {
                transform.position = Camer.transform.position;
                transform.localRotation = currentRotation;
            }
            if(isPorp && isWu)
            {
                transform.Translate(Vector3.forward*4f);
                efficTime -= Time.deltaTime;
                if(efficTime <= 0)
                {
                    isWu = false;
                    efficTime = 2;
                }               
            }
        }
    }
}
