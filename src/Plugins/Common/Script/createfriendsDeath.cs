/*
 * Turns the death line toward the assigned csTempleRun camera each frame, keeps the label rotated
 * 180 degrees, and destroys the object after 10 seconds.
 */
using UnityEngine;

public class createfriendsDeath : MonoBehaviour {
	public float fredTime=0;
	public csTempleRun cs;
	public UILabel tollsLabel;
	public GameObject DeathLine;
	
	// Use this for initialization
	void Start () {
	
	}
	public void createLine(string str){
		tollsLabel.text=str;
	}
	void LateUpdate(){
		
		fredTime+=Time.deltaTime;
		if(cs!=null){
			DeathLine.transform.LookAt(cs.m_seeCanCamera.transform);
			tollsLabel.transform.localRotation=Quaternion.Euler(0,180,0);
		}
		if(fredTime>=10){
			Destroy(transform.gameObject);
		}
	}
}
