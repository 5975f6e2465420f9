/*
 * Switches a stone's rigidbody between frozen and falling, following csTempleRun's flags. While
 * play is on and obstacle cells are being created, gravity is turned off. Otherwise gravity is
 * turned back on, and a stoneType 2 stone slides forward or back, depending on isNsDiv.
 */
using UnityEngine;
//移動中的石頭移動
public class stoneMoveScript : MonoBehaviour {
	float clierTime;
	bool isStop;
	public int stoneType=1;//type:is 1 Static ; 2 move
	public bool isNsDiv;
	csTempleRun cs;
	// Use this for initialization
	void Start () {
		initializeGameObjecte();
	}
	
	public void initializeGameObjecte(){
		clierTime=10f;
		// Update reads cs every frame, so this lookup by scene object name must succeed before the
		// first Update.
		cs= (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
	}
	
	// Update is called once per frame
	void Update () {
		if(cs.isPlayGameControl)
		{///正在游戏中s
			if(cs.isCreateCellObstacle)
			{//正在游戏中止，不是在场景滚动中
				if(gameObject.GetComponent<Rigidbody>().useGravity)
				{//正在游戏中止，不是在场景滚动中
					gameObject.GetComponent<Rigidbody>().useGravity=false;
					// Clearing velocity as well as gravity stops the stone coasting on its last
					// fall speed while frozen.
					gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
				}
			}else{
				if(!gameObject.GetComponent<Rigidbody>().useGravity){
					gameObject.GetComponent<Rigidbody>().useGravity=true;
				}
				if(stoneType==2){
					if(isNsDiv){
						// The step is 0.3 units per frame, not per second, so movement speed
						// follows the frame rate.
						transform.Translate(Vector3.forward *0.3f);}else{
							transform.Translate(Vector3.back *0.3f);
						}
				}
			}
		}else{
			if(!gameObject.GetComponent<Rigidbody>().useGravity){
				gameObject.GetComponent<Rigidbody>().useGravity=true;
			}
			if(stoneType==2){
				if(isNsDiv){
					transform.Translate(Vector3.forward *0.3f);}else{
						transform.Translate(Vector3.back *0.3f);
					}
			}
		}
	}
}
