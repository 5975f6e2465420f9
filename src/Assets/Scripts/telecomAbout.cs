/*
 * Slides a panel from 0 down to -1000, 70 per frame, after OnPassButtonAboutAndHelp, and shows a
 * background sprite. A back click is honoured only after the slide down has finished. It slides
 * the panel back to 0, hides the background, tells MainPanel through OnClosePassMy and destroys
 * this object.
 */
using UnityEngine;

public class telecomAbout : MonoBehaviour {

	public bool isPlayPanelDown=false;
	public bool isPlayPanelUp=false;
	bool isOkDown=false;
	public GameObject panel; 					//해당 창의 이름
	public UISprite BGColor;
	MainPanel main;
	void Start () {
		BGColor.alpha=0;//꺼줌
		TempRunInfo.CurrentCommanndObject=gameObject;
		main=(MainPanel)GameObject.Find("TempRunState").GetComponent(typeof(MainPanel));
	}

	
	public void androidCallBackClick(){
		OnClickCellBack();
	}
	void Update () {
		if(isPlayPanelDown)
		{
			
			BGColor.alpha=1;//켜줌
			// Snaps when the next step would pass -1000: from 0, after 14 steps y is -980, and
			// -980-70 is -1050, so the panel is set to -1000.
			if(panel.transform.localPosition.y -70<=-1000)
			{
				panel.transform.localPosition=new Vector3(0,-1000,0);
				isPlayPanelDown=false;
				isOkDown=true;
				return;
			}else{
	
				panel.transform.localPosition=new Vector3(0,panel.transform.localPosition.y-70,0);
			}
		}
		
		if(isPlayPanelUp)
		{
			if(panel.transform.localPosition.y +70>=0)
			{
				panel.transform.localPosition=new Vector3(0,0,0);
				isPlayPanelUp=false;
				BGColor.alpha=0;//꺼줌
				
				main.OnClosePassMy();
				
				Destroy(gameObject);
				
				
			}else{
				panel.transform.localPosition=new Vector3(0,panel.transform.localPosition.y +70,0);
			}
		}
	}
	public void OnPassButtonAboutAndHelp(){//버튼아래로
		
			isPlayPanelDown=true;
	}
	public void OnClickCellBack()
	{
		if(isOkDown)
		{
			isPlayPanelUp=true;
		}
	}
	
}
