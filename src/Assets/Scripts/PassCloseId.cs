/*
 * Connects the pause confirm dialog to the PausePanel's onPausePanelScripte, found in Start, with
 * panelType choosing both the action and the text shown.
 */
using UnityEngine;

public class PassCloseId : MonoBehaviour {

	private onPausePanelScripte prantLen;
	public int panelType=1;//默认皂退出类型
	public UILabel title,text,title2,text2,title1,text1;
	// Use this for initialization
	void Start () {
		prantLen=(onPausePanelScripte)GameObject.Find("PausePanel").GetComponent(typeof(onPausePanelScripte));
	}
	// Update is called once per frame
	void Update () {
	}
	
	/**按钮事件处理**/
	public void onClickPass(){
		// Type 1 calls onClickReturnWindow and type 2 calls PassReTayPlay; any other value does
		// nothing.
		switch(panelType){
		case 1:
			prantLen.onClickReturnWindow();
			break;
		case 2:
			prantLen.PassReTayPlay();
			break;
		}
	}
	/**确认弹出框需要展示**/
	public void showText() {
		if(panelType==1){
			title.text = this.title1.text;
			text.text = this.text1.text;
		}
		else
		{
			title.text = this.title2.text;
			text.text = this.text2.text;
		}
	}
	
	//安卓项目返回按键点击事件
	public void androidCallBackClick(){
		onClickChild();
	}
	
	/**自杀按钮**/ 
	public void onClickChild(){
		prantLen.onClickReturn();
	}
}
