/*
 * Handles the pass button of a run. A click while csTwo's isPlayGameControl is false sets a flag
 * and calls PlayBeRebornImg(false) on playerUI. Update then calls IsInPassNow on the next frame in
 * which csTwo has a player. IsInPassNow locks play control and hands coins, distances and a
 * rounded distance string to the pause panel.
 */
using UnityEngine;

public class passButtonOnClick : MonoBehaviour {
	
	
	private csTempleRun csTwo;
	
	private onPausePanelScripte onpause;
	
	private bool saveType = false;
	
	private GameObject scoureUIplayer;
	
	//第三关暂停按钮
	public GameObject passPause;
	
	// Use this for initialization
	void Start () {
		csTwo = (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
		onpause = (onPausePanelScripte)GameObject.Find("PausePanel").GetComponent(typeof(onPausePanelScripte));
		
		scoureUIplayer = GameObject.Find("playerUI");
		// MoveUIPanel is attached to the pause button at runtime and given panel type 3.
		passPause.AddComponent("MoveUIPanel");
		passPause.GetComponent<MoveUIPanel>().panelTyp = 3;
	}
	
	void OnApplicationQuit () {
	 	Time.timeScale = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(csTwo.m_player != null ){
			if( saveType == true ){
				IsInPassNow();
				saveType = false;
			}
		}
	}
	
	public void onClickPass(){
		if( csTwo.isPlayGameControl == false ){
			saveType = true;
			scoureUIplayer.GetComponent<killerAndRunNumber>().PlayBeRebornImg(false);
		}
	}
	
	public void IsInPassNow(){
		
		//使用玩家的坐标距离做判断
		var cDis = 0.0f;
		
		var overDis = 0;
		
		//新手引导关卡的处理
		if( csTwo.isNewBieGuide == true  ){
			cDis = 0.0f;
		}else{
			// Scales the distance by 0.002 and rounds half up by reading the first decimal digit
			// of a six-place invariant string. A distance of 1300 gives 2.6, then "2.600000",
			// digit 6, so the label becomes "3". A distance of 1000 gives "2". The guide level
			// always reports "0".
			cDis = csTwo.m_playerDist * 0.002f;
		}
		
		if( csTwo.isNewBieGuide == false ){
			var cParts = cDis.ToString("F6", System.Globalization.CultureInfo.InvariantCulture).Split(new char[]{'.'});
			if( cParts.Length > 1 )
				overDis = int.Parse(cParts[1][0].ToString());
		}
		
		csTwo.isPlayGameControl = true;
    		
		var retalDis = "0";
		
		//新手引导关卡为过关的处理
		if( csTwo.isNewBieGuide == false  ){
			 if( overDis >= 5 ){
				retalDis = (int.Parse(cDis.ToString("F6", System.Globalization.CultureInfo.InvariantCulture).Split(new char[]{'.'})[0].ToString()) + 1).ToString();
				
			}else{
				retalDis = cDis.ToString("F6", System.Globalization.CultureInfo.InvariantCulture).Split(new char[]{'.'})[0].ToString();
				
			}
		}
		onpause.onClickPause(csTwo.m_coinsCollected, csTwo.m_playerDist, csTwo.m_distanceRun, retalDis);
	}
}
