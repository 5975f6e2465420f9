/*
 * Plays a red or blue arrow and text animation, chosen by SeeType. Each play method moves the text
 * to the horizontal centre of the screen. It also puts both objects and their children on layer 0
 * and starts a 4 second timer. When Update finds the timer has run out, it moves those objects to
 * layer 15 and hides the matching panel. A second play call while one is running does not restart
 * the remaining time.
 */
using UnityEngine;

public class playNewPlayBloodSee : MonoBehaviour {
	
	public GameObject redPanel ;
	public GameObject bluePanel ;

	public GameObject redjiantou ;
	public GameObject redwenzi ;
	public GameObject bluejiantou ;
	public GameObject bluewenzi ;
	
	public bool isCreateAnimation = false;
	
	/// <summary>
	/// Seconds left before Update ends the current animation; reset to 4 each time it runs out.
	/// </summary>
	private float playTime = 4.0f;

	public Camera thisCamera ;

	private float blueWenzi2Time = 4.0f;
	
	/// <summary>
	/// 1-red
	/// 2-blue
	/// </summary>
	public int SeeType = 1 ;
	
	// Update is called once per frame
	void Update () {
		if(isCreateAnimation){
			playTime -= Time.deltaTime;
			// On expiry the shown objects go to layer 15 and their panel is deactivated; SeeType
			// picks red or blue.
			if(playTime <= 0){
				playTime = 4.0f;
				isCreateAnimation = false;
				if( SeeType == 1 ){
					redjiantou.layer = 15 ;
					redwenzi.layer = 15 ;
					updateLayer(redjiantou,15);
					updateLayer(redwenzi,15);
					NGUITools.SetActive(redPanel,false);
				}else{
					bluejiantou.layer = 15 ;
					bluewenzi.layer = 15 ;
					updateLayer(bluejiantou,15);
					updateLayer(bluewenzi,15);
					NGUITools.SetActive(bluePanel,false);
				}
			}
		}
	}
	
	public void playAnimationRed(){
		SeeType = 1;
		redjiantou.animation.clip = redjiantou.animation.GetClip("JC_new_jiantou");
		redjiantou.animation["JC_new_jiantou"].speed = 0.7f ;
		NGUITools.SetActive(redjiantou,true);
		redjiantou.layer = 0 ;
		updateLayer(redjiantou,0);
		redjiantou.animation.Play("JC_new_jiantou");
		
		redwenzi.animation.clip = redwenzi.animation.GetClip("JC_new_red");
		redwenzi.animation["JC_new_red"].speed = 0.7f ;
		NGUITools.SetActive(redwenzi,true);
		// Converts the bottom centre of the screen to a world point. After the text is placed
		// there, its old local y and z are put back, so only x changes.
		var worldPos = thisCamera.ScreenToWorldPoint(new Vector3(Screen.width/2,0,0));
		
		var p = redwenzi.transform.localPosition ;
		
		redwenzi.transform.position = worldPos ;
		redwenzi.transform.localPosition = new Vector3(redwenzi.transform.localPosition.x,p.y,p.z);


		redwenzi.layer = 0 ;
		updateLayer(redwenzi,0);
		redwenzi.animation.Play("JC_new_red");
		
		isCreateAnimation = true ;
	}
	
	/// <summary>
	/// Sets the layer on send and every active child, since GetComponentsInChildren includes the
	/// object itself.
	/// </summary>
	private void updateLayer(GameObject send,int layerid){
		var elts = send.GetComponentsInChildren<Transform>();
		for (int i = 0, im = elts.Length; i < im; ++i) {
			var trans = elts[i];
			trans.gameObject.layer = layerid;
		}
	}
	
	public void playAnimationBlue(){
		SeeType = 2 ;
		bluejiantou.animation.clip = bluejiantou.animation.GetClip("JC_new_jiantou");
		bluejiantou.animation["JC_new_jiantou"].speed = 0.7f ;
		NGUITools.SetActive(bluejiantou,true);
		bluejiantou.layer = 0 ;
		updateLayer(bluejiantou,0);
		
		bluejiantou.animation.Play("JC_new_jiantou");
		
		bluewenzi.animation.clip = bluewenzi.animation.GetClip("JC_new_blue");
		bluewenzi.animation["JC_new_blue"].speed = 0.7f ;
		NGUITools.SetActive(bluewenzi,true);
		// Same placement as the red text: only the local x moves to the screen centre.
		var worldPos = thisCamera.ScreenToWorldPoint(new Vector3(Screen.width/2,0,0));
		var p = bluewenzi.transform.localPosition ;
		bluewenzi.transform.position = worldPos ;
		bluewenzi.transform.localPosition = new Vector3(bluewenzi.transform.localPosition.x,p.y,p.z);
		bluewenzi.layer = 0 ;
		updateLayer(bluewenzi,0);
		bluewenzi.animation.Play("JC_new_blue");
		isCreateAnimation = true ;
	}

}
