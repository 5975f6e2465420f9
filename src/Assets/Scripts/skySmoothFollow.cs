/*
 * Each late frame, puts this object at the camera's x and z, with y pinned to a fixed height
 * chosen by csTempleRun's ScenesId.
 */
using UnityEngine;

public class skySmoothFollow : MonoBehaviour {
//相机
	public Transform Camer;
	public GameObject TemplRun;
	void LateUpdate () {
	   if (Camer) {
	   // 设置自己的位置始终和摄像机的位置一致
		  Vector3 Pos = Camer.position;
			if(TemplRun.GetComponent<csTempleRun>().ScenesId==4){
				Pos.y = -190.9329f ;
			}else if(TemplRun.GetComponent<csTempleRun>().ScenesId==2){
				Pos.y = 199.426f ;
			}else{
				Pos.y = -3.152969f ;
			}
			transform.position =  Pos;
	   }
	}
	}
