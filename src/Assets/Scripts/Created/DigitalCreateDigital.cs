/*
 * Drives the pop-up effects on DigitalPanel: the short banners shown by DigitalPanelGeneral and
 * DigitalPanelKillNum, the countdown started by CreateStatTime, the tutorial prompts from
 * CreateNewBieGuide, and two item buttons shown on a timer. Update runs one timer per feature,
 * each gated by its own flag, and removes or hides what those methods created once the time is up.
 * Game state is read from and written to the csTempleRun component that Start finds by object
 * name. Start must therefore run before any other method, because almost every path uses csToo and
 * the assets loaded there.
 */
using UnityEngine;

public class DigitalCreateDigital : MonoBehaviour {
	
	public GameObject DigitalPanel;
	
	public GameObject GeneralRun;
	
	public GameObject GeneralMeet;
	
	public GameObject GeneralWin;
	
	public GameObject Kill50;
	public GameObject Kill100;
	public GameObject Kill200;
	public GameObject Kill500;
	public GameObject Kill1000;
	public GameObject Kill2000;
	
	public GameObject NewBieGuide_JC;
	
	/// <summary>
	/// The banner currently shown; isDigital stays true while it exists, so both banner methods
	/// ignore new requests until Update removes it.
	/// </summary>
	private GameObject GeneralDigital;//创建的对象
	
	/// <summary>
	/// Seconds a banner stays fully shown before removal begins; each banner method overwrites it
	/// with 1 or 2.
	/// </summary>
	public float clierTime = 2;
	private bool isDigital = false;
	private float deleteDigital = 0;
	
	
	/// <summary>
	/// Set by kill banners so that Update destroys them outright once clierTime passes instead of
	/// fading them.
	/// </summary>
	private bool isSum = false;
	
	private float stityTime = 0;
	
	private bool isStityTime = false;
	
	private GameObject statePalyObj;
	
	private GameObject stateTime = null;
	
	private GameObject newPeperObj;
	
	private csTempleRun csToo;
	
	private bool isFour;
	
	/// <summary>
	/// Seconds since the item buttons were offered. A value of 0 means they have not been offered
	/// this round. When the timer expires it is parked at 1, so the checks for 0 fail and so does
	/// the 2-to-10 window in openClickButton. retyGame returns it to 0.
	/// </summary>
	private float saveTime = 0;
	private bool isSaveTime = false;
	
	//玩家自身UI
	private GameObject scoureUIplayer;
	//血
	private GameObject blaodPanel;
	//暂停
	private GameObject pauseButton;
	
	
	private GameObject Jc_NewBieGuide = null;
	
	private Transform jc_Phone;
	private Transform jc_jiantou;

	/// <summary>
	/// Index of the last tutorial prompt created, so the same step is never built twice in a row.
	/// </summary>
	private int createOld = 0;
	
	public GameObject ClickButtonAnger;
	public GameObject ClickButtonLive;
	
	private float inforTime = 0;
	private bool isplayIndex = false;
	/// <summary>
	/// Tutorial step waiting for the 0.8-second delay in Update before it is created.
	/// </summary>
	private int seeCreateIndex = 0;
	public bool isPusspor = false;
	
	//特效
	public Camera thisCamera;
	private GameObject bullEffect;
	private GameObject overNewManage = null;
	
	public AnimationClip clip1;
	public AnimationClip clip2;
	public AnimationClip clip3;
	public AnimationClip clip4;
	public AnimationClip clip5;
	public AnimationClip clip6;
	// Use this for initialization
	void Start () {
	
		bullEffect = (GameObject)Resources.Load("public/Wudi");
		
		statePalyObj = (GameObject)Resources.Load("public/321start");
		csToo = (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
		
		newPeperObj = (GameObject)Resources.Load("public/newPeper");
		
		
		scoureUIplayer = GameObject.Find("playerUI");
		blaodPanel = GameObject.Find("playerBlaod");
		pauseButton = GameObject.Find("passButton");
		
	}
	
	// Update is called once per frame
	void Update () {
		// vzi特效回收
		if (isDigital) {
			deleteDigital += Time.deltaTime;
			if (deleteDigital > clierTime) {
				GameObject my = null;
				// The loop leaves only the last child, whose material colour is faded.
				foreach (Transform me in GeneralDigital.transform) {
					my = me.gameObject;
				}
				if (my !=null) {
					if (!isSum) {
						Color myColor = my.GetComponent<MeshRenderer>().material.GetColor("_EmisColor");
						// Alpha drops by one per second, so a banner at alpha 1 with clierTime 2
						// is gone about three seconds after it appears.
						myColor.a -= Time.deltaTime;
						if ((myColor.a <= 0)) {
							Destroy(GeneralDigital);
							deleteDigital = 0;
							isDigital = false;
						}
						my.GetComponent<MeshRenderer>().material.SetColor("_EmisColor", myColor);
					}else{
						Destroy(GeneralDigital);
							deleteDigital = 0;
							isSum = false;
							isDigital = false;
					}
				}
				
			}
			
		}
		
		//3 2 1 start
		if (isStityTime) {
			stityTime += Time.deltaTime;
			// After four seconds the countdown object is destroyed and the player UI is told to
			// move back in.
			if (stityTime>=4) {
				//销毁动画
				DeleteStateTime();
				
					//player UI
				Transform[] scoures = scoureUIplayer.GetComponentsInChildren<Transform>();
				// GetComponentsInChildren includes the root itself, and DontRequireReceiver lets
				// objects with no MoveInPanel handler be skipped without error.
				for (int i = 0,j = scoures.Length; i < j; i++) {
					Transform scour = scoures[i];
					scour.gameObject.SendMessage("MoveInPanel", scoureUIplayer, SendMessageOptions.DontRequireReceiver);
				}
				
				Transform[] blaods = blaodPanel.GetComponentsInChildren<Transform>();
				for (int i = 0,j = blaods.Length; i < j; i++) {
					Transform blaod = blaods[i];
					blaod.gameObject.SendMessage("MoveInPanel", blaodPanel, SendMessageOptions.DontRequireReceiver);
				}
				
				
				Transform[] passs = pauseButton.GetComponentsInChildren<Transform>();
				for (int i = 0,j = passs.Length; i < j; i++) {
					Transform pass = passs[i];
					pass.gameObject.SendMessage("MoveInPanel", pauseButton, SendMessageOptions.DontRequireReceiver);
				}
				//开始游戏
				stityTime = 0;
				// openDust runs only when isPlayGameControl was set, and the flag is cleared right
				// after so the next countdown does not repeat it.
				if (csToo.isPlayGameControl)
				{
					csToo.openDust();
				}
				isStityTime = false;
				csToo.isPlayGameControl = false;
				// The first countdown only sets isCreateCellObstacle; every later countdown calls
				// goPlay instead.
				if (!csToo.isCreateCellObstacle)
				{
					csToo.isCreateCellObstacle = true ;
				}
				else {
					csToo.goPlay();
				}
				
				scoureUIplayer.GetComponent<killerAndRunNumber>().PlayReborn();
				
				
				//新手指引
				if (csToo.isAngerShock&&saveTime == 0 && !csToo.isNewBieGuide && !ClickButtonAnger.active){
					isSaveTime = true;
					isSeeCreateButton(true);
				}
				if (csToo.isBeReborn&&!csToo.isOpenUseBeborn&&saveTime == 0 && !csToo.isNewBieGuide && !ClickButtonLive.active) {
					isSaveTime = true;
					isSeeCreateLiveButton(true);
				}
			}
		}
		
		//User Buff时间
		if (isSaveTime) {
			saveTime += Time.deltaTime;
			// Five seconds after being offered, any item button still shown is hidden.
			if (saveTime > 5) {
				saveTime = 1;
				isSaveTime = false;
				if (ClickButtonAnger.active) {
					isSeeCreateButton(false);
				}
				if (ClickButtonLive.active) {
					isSeeCreateLiveButton(false);		
				}
			}
		}
		
		if (isplayIndex) {
			inforTime += Time.deltaTime;
			if (inforTime>0.8f) {
				CreateNewBieGuide(seeCreateIndex);
				inforTime = 0.0f;
				isplayIndex = false;
			}
		}
		// Runs every frame while the player is dead, keeping both buttons hidden, but leaves
		// saveTime as it is.
		if (csToo.isDead) {
			isSaveTime = false;
			if (ClickButtonAnger.active) {
				isSeeCreateButton(false);
			}
			if (ClickButtonLive.active) {
				isSeeCreateLiveButton(false);		
			}
		}	
	}
	
	//关闭使用按钮
	public void CloseClickButton() {
		// Stops the offer timer without resetting saveTime, so the buttons can be offered again
		// through openClickButton while saveTime is between 2 and 10.
		isPusspor = true;
		isSaveTime = false;
		if (ClickButtonAnger.active) {
			isSeeCreateButton(false);
		}
		if (ClickButtonLive.active) {
			isSeeCreateLiveButton(false);		
		}

		
	}
	
	//OpenUse
	public void openClickButton() {
		// Because Update parks saveTime at 1 after five seconds, this window is only open while
		// the timer is still counting, between its second and fifth second.
		if (csToo.isAngerShock&&saveTime >2 && saveTime < 10 && !csToo.isNewBieGuide){
			isSaveTime = true;
			isSeeCreateButton(true);
		}
		if (csToo.isBeReborn&&!csToo.isOpenUseBeborn&&saveTime >2 && saveTime < 10&& !csToo.isNewBieGuide) {
			isSaveTime = true;
			isSeeCreateLiveButton(true);
		}
	}
	
	public void CreateNotNewBieGuide() {
		// Unlike the countdown path, this does not check isOpenUseBeborn or whether a button is
		// already active.
		if (csToo.isAngerShock && saveTime == 0 && !csToo.isNewBieGuide) {
			isSaveTime = true;
			isSeeCreateButton(true);
		}
		if (csToo.isBeReborn && saveTime == 0 && !csToo.isNewBieGuide) {
			isSaveTime = true;
			isSeeCreateLiveButton(true);		
		}
	}
	
	/// <summary>
	/// Tutorial steps 6, 9, 14, 17, 22, 25, 29 and 32 are created after a 0.8-second delay through
	/// Update, while steps 5, 13 and 21 are created at once. Step 34 removes the prompt. Step 42
	/// spawns the end effect only once, until DelectOverNewManager clears it.
	/// </summary>
	public void DigitalNewPlay(int index) {
		if (seeCreateIndex != index) {
			if (index == 6 || index == 9 || index == 14 || index == 17 || index == 22 || index == 25 || index == 29 || index == 32){
				isplayIndex = true;
				seeCreateIndex = index;
			}
		}
		if (createOld != index) {
			if (index == 5 || index == 13 ||index == 21) {
				CreateNewBieGuide(index);
			}
		}
		if (index == 34) {
			if(Jc_NewBieGuide !=null)
			{
				DestroyJcNewBieGuide();
			}
		}
		//游戏结束的画面
		else if (index == 42) {
			if (overNewManage == null) {
				overNewManage = (GameObject)Instantiate(bullEffect);
				overNewManage.transform.parent = DigitalPanel.transform;
				Quaternion OverNewManageRota = Quaternion.Euler(0, 180, 0);
				overNewManage.transform.localPosition = new Vector3(0, 200, 0);
				overNewManage.transform.localScale = new Vector3(550, 550, 0);
				overNewManage.transform.localRotation = OverNewManageRota;
				// The end effect plays its "JC 8" animation at half speed.
				overNewManage.animation["JC 8"].speed = 0.5f;
				overNewManage.animation.Play("JC 8");
			}
		}
	}
	
	/// <summary>
	/// Clearing the field lets a later step 42 create the end effect again.
	/// </summary>
	public void DelectOverNewManager() {
		DestroyObject(overNewManage);
		overNewManage = null;
	}
	
	/// <summary>
	/// Types 1 and 3 stay for one second and type 2 for two seconds, while type 4 uses the prefab
	/// loaded from "public/newPeper", drawn larger and also kept for one second. Any other type
	/// creates nothing and leaves isDigital false.
	/// </summary>
	public void DigitalPanelGeneral(int GeneralType)
	{
		if (!isDigital) {
		
			GameObject temp = null;
			float DeleteDig = 2;
			switch(GeneralType)
			{
			case 1:
				isFour = false;
				temp = GeneralRun;
				DeleteDig = 1;
				break;
			case 2:
				isFour = false;
				temp = GeneralMeet;
				break;	
			case 3:
				isFour = false;
				temp = GeneralWin;
				DeleteDig = 1;
				break;
			case 4:
				isFour = true;
				temp = newPeperObj;
				DeleteDig = 1;
				break;
			default:
				break;
			}
			
			if (temp!=null)
			{
				GeneralDigital = (GameObject)Instantiate(temp);
				// Layer 13 is the layer used for every object this class places on DigitalPanel.
				GeneralDigital.layer = 13;
				GeneralDigital.transform.parent = DigitalPanel.transform;
				if(GeneralType == 4){
					GeneralDigital.transform.localScale = new Vector3(200,200,200);
				}else{
					GeneralDigital.transform.localScale = new Vector3(150,150,150);
				}
				GeneralDigital.transform.localPosition = Vector3.zero;
				if (GeneralType == 4) {
					GameObject my = null;
					foreach (Transform me in GeneralDigital.transform) {
						my = me.gameObject;
					}
					// Type 4 plays "tanchu" on its last child, and the other types play "playVzi"
					// on the root.
					my.animation.Play("tanchu");
				}else{
					GeneralDigital.animation.Play("playVzi");
				}
				clierTime = DeleteDig;
				isDigital = true;
			}
			
			
		}
		
	}
	
	void DeleteStateTime() {
		Destroy(stateTime);
	}
	
	public void retyGame() {
		isSaveTime = false;
		saveTime = 0;
		if (ClickButtonAnger.active) {
			isSeeCreateButton(false);
		}
		if (ClickButtonLive.active) {
			isSeeCreateLiveButton(false);		
		}
	}
	
	//新手指引
	public void CreateNewBieGuide(int index){
		// Only the listed steps build a prompt, and the same index is skipped if it was the last
		// one created. Any earlier prompt is destroyed first, so at most one exists.
		if (createOld != index) {
			if (index == 5 || index == 6 || index == 9 || index == 13 || index == 14 || index == 17 || index == 21 || index == 22 || index == 25||index == 29||index == 32 ) {
				if (Jc_NewBieGuide !=null) {
					DestroyJcNewBieGuide();
				}
				string aniName = string.Empty;
				createOld = index;
				Jc_NewBieGuide = (GameObject)Instantiate(NewBieGuide_JC,Vector3.zero, Quaternion.Euler(0, 180, 0));
				Jc_NewBieGuide.layer = 13;
				// Every object in the prompt's hierarchy is moved to layer 13, not just the root.
				Transform[] temps = Jc_NewBieGuide.GetComponentsInChildren<Transform>();
				for (int i = 0,j = temps.Length; i < j; i++) {
					Transform temp = temps[i];
					temp.gameObject.layer = 13;
				}
				Jc_NewBieGuide.transform.parent = DigitalPanel.transform;
				Jc_NewBieGuide.transform.localPosition = Vector3.zero;
				Jc_NewBieGuide.transform.localScale = new Vector3(600,600,0);
				
				jc_Phone = Jc_NewBieGuide.transform.Find("phone");
				jc_jiantou = Jc_NewBieGuide.transform.Find("jiantou");
				
				//设置关闭
				NGUITools.SetActive(jc_Phone.gameObject,false);				
				switch (index) {
				//点击推杆
				case 5:
					jc_jiantou.animation.clip = clip4;
					// AddClip splits the chosen clip by frame range, making frames 0 to 70 the
					// "Text" part and frames 71 to 127 the "jiantou" part.
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
	
					// Steps 5, 13 and 21 play the "Text" part at half speed. Steps 6, 9, 14, 17,
					// 22 and 25 play the "jiantou" part of their clip.
					jc_jiantou.animation["Text"].speed = 0.5f;
					//播放文字
					aniName = "Text";
					break;
				case 6:
					jc_jiantou.animation.clip = clip5;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
					aniName = "jiantou";
					break;
				case 9:
					
					jc_jiantou.animation.clip = clip6;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
				
					aniName = "jiantou";
					break;
				case 13:
					jc_jiantou.animation.clip = clip1;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
	
					jc_jiantou.animation["Text"].speed = 0.5f;
					//播放文字
					aniName = "Text";
					break;
				case 14:
					jc_jiantou.animation.clip = clip1;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
					aniName = "jiantou";
					break;
				case 17:
					jc_jiantou.animation.clip = clip1;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
					
					aniName = "jiantou";
					break;
				case 21:
					jc_jiantou.animation.clip = clip2;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
	
					jc_jiantou.animation["Text"].speed = 0.5f;
					//播放文字
					aniName = "Text";
					break;
				case 22:
					jc_jiantou.animation.clip = clip2;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
					aniName = "jiantou";
					break;
				case 25:
					jc_jiantou.animation.clip = clip2;
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"Text",0,70);
					jc_jiantou.animation.AddClip(jc_jiantou.animation.clip,"jiantou",71,127);
					
					aniName = "jiantou";
					break;
				case 29:
					// Steps 29 and 32 play the whole of clip3 at half speed, with the phone shown
					// and a slightly smaller scale.
					Jc_NewBieGuide.transform.localScale = new Vector3(550,550,0);
					jc_jiantou.animation.clip = clip3;
					NGUITools.SetActive(jc_Phone.gameObject,true);
					jc_Phone.animation.Play("phone");
					
					jc_jiantou.animation[jc_jiantou.animation.clip.name].speed = 0.5f;
					
					aniName = jc_jiantou.animation.clip.name;
					break;
				case 32:
					Jc_NewBieGuide.transform.localScale = new Vector3(550,550,0);
					jc_jiantou.animation.clip = clip3;
					NGUITools.SetActive(jc_Phone.gameObject,true);
					jc_Phone.animation.Play("phone");
					
					jc_jiantou.animation[jc_jiantou.animation.clip.name].speed = 0.5f;
					
					aniName = jc_jiantou.animation.clip.name;
					break;

				default:
					DestroyJcNewBieGuide();
				break;
				}
				if (aniName != string.Empty) {
					jc_jiantou.animation.Play(aniName);
				}
			}
		}
	}
	
	private void DestroyJcNewBieGuide() {
		if (Jc_NewBieGuide!=null) {
			Destroy(Jc_NewBieGuide);
		}
	}
	public void CreateStatTime() 
	{
		// Ignored while a countdown is already running, because Update relies on stateTime and
		// stityTime for a single countdown.
		if (!isStityTime)
		{
			//动画消失
			Transform[] scoures = scoureUIplayer.GetComponentsInChildren<Transform>();
			for (int i = 0,j = scoures.Length; i < j; i++) {
				Transform scour = scoures[i];
				// Sends MoveOut to every object under the three UI roots so they leave the screen
				// during the countdown.
				scour.gameObject.SendMessage("MoveOut", scoureUIplayer, SendMessageOptions.DontRequireReceiver);
			}
			
			Transform[] blaods = blaodPanel.GetComponentsInChildren<Transform>();
			for (int i = 0,j = blaods.Length; i < j; i++) {
				Transform blaod = blaods[i];
				blaod.gameObject.SendMessage("MoveOut", blaodPanel, SendMessageOptions.DontRequireReceiver);
			}
			
			Transform[] passs = pauseButton.GetComponentsInChildren<Transform>();
			for (int i = 0,j = passs.Length; i < j; i++) {
				Transform pass = passs[i];
				pass.gameObject.SendMessage("MoveOut", pauseButton, SendMessageOptions.DontRequireReceiver);
			}
			
			stateTime = (GameObject)Instantiate(statePalyObj);
			stateTime.name = "stateTime";
			stateTime.transform.parent = DigitalPanel.transform;
			Quaternion ControllRota = Quaternion.Euler(0, 180, 0);
			stateTime.transform.localPosition = new Vector3(0, 200, 0);
			stateTime.transform.localRotation = ControllRota;
			stateTime.layer = 13;
			stateTime.animation.Play("start");
			isStityTime = true;
		}
		
	}
	
	/// <summary>
	/// Types 1 to 4 are drawn at scale 220 and types 5 and 6 at 110. An unknown type creates
	/// nothing.
	/// </summary>
	public void DigitalPanelKillNum(int GeneralType)
	{
		if (!isDigital) {
			isFour = false;
			GameObject temp = null;
			float killScal = 220;
			switch(GeneralType)
			{
			case 1:
				temp = Kill50;
				break;
			case 2:
				temp = Kill100;
				break;	
			case 3:
				temp = Kill200;
				break;
			case 4:
				temp = Kill500;
				break;
			case 5:
				temp = Kill1000;
				killScal = 110;
				break;
			case 6:
				temp = Kill2000;
				killScal = 110;
				break;
			}
			
			if (temp!=null)
			{
				GeneralDigital = (GameObject)Instantiate(temp);
				GeneralDigital.transform.parent = DigitalPanel.transform;
				GeneralDigital.transform.localScale = new Vector3(killScal, killScal, killScal);
				GeneralDigital.transform.localPosition = Vector3.zero;
				// Plays twice as fast and, with isSum set, is destroyed after one second without
				// fading.
				GeneralDigital.animation["playVzi"].speed = 2;
				GeneralDigital.layer = 13;
				GeneralDigital.animation.Play("playVzi");
				clierTime = 1;
				isSum = true;
				isDigital = true;
			}
		}
		
	}
	
	//使用狂暴药水
	public void OnClickUseAngerShock() {
		isSeeCreateButton(false);
		// If the other button is also hidden, the timer stops and saveTime is parked at 1 so
		// neither button is offered again until retyGame.
		if (!ClickButtonLive.active) {
			isSaveTime = false;
			saveTime = 1;
		}
		csToo.AngerShockIsUseTrank();
	}
	//重生
	public void OnClickUseLive() {
		isSeeCreateLiveButton(false);
		if (!ClickButtonAnger.active) {
			isSaveTime = false;
			saveTime = 1;
		}
		csToo.AutoUseBeReborn();
	}
	
	public void isSeeCreateLiveButton(bool isSee) {
		// NGUITools.SetActive toggles the button together with its children.
		NGUITools.SetActive(ClickButtonLive,isSee);
	}
	
	public void isSeeCreateButton(bool isSee) {
		NGUITools.SetActive(ClickButtonAnger,isSee);
	}
}
