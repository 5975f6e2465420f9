/*
 * Drives the main menu panel. Update slides thisPanel between y 0 (shown) and y 1003 (hidden) by
 * 70 units a frame, following isPlayGame. Its input is switched off by zeroing the
 * eventReceiverMask of the UI cameras. It is switched back on from the masks saved in Start or
 * PlayGameStart, so those must run before any close method. Battle buttons reset shared
 * TempRunInfo state, then ask AutoGCController to collect. onGCComplete then loads the scene whose
 * build index was passed as a string. Send and sendUpdatePorp broadcast a message name to every
 * transform under target.
 */
using UnityEngine;

public class playGame:MonoBehaviour {
	//template

	public GameObject Scand;
	
	//runder
	public GameObject target;
	/// <summary>
	/// Name of the message Send broadcasts; if it is null or empty, Send does nothing.
	/// </summary>
	public string functionName;
	//ViewUi
	public GameObject ViewUi;
	
	//其他多余主界面UI按钮物体
	public GameObject	addCloseObjec1;
	public GameObject	addCloseObjec2;
	public GameObject	addCloseObjec3;
	
	public GameObject camer2;

	public GameObject camer3;

	public GameObject camer5;

	public GameObject camer6;
	
	//加载动画
	public GameObject loadingPanel;
	
	//提示框
	public GameObject	prompter;
	//旗帜的太阳数量输出Label
	public UISprite canSellnmb;
	//控制镜头的属性初始化数据
	private int camerViwe1 = 0;
	/// <summary>
	/// Saved masks of the UI cameras, written in Start or PlayGameStart and restored by
	/// CloseSelecteHero and CloseSunPanel after the open methods set them to 0.
	/// </summary>
	private int camerViwe2 = 0;
	private int camerViwe3 = 0;
	private int camerViwe4 = 0;
	private int camerViwe5 = 0;
	private int camerViwe6 = 0;
	private int ViewUiViwe = 0;



	public GameObject thisGameObj1;
	public GameObject thisGameObj2;
	public GameObject thisGameObj4;
	public GameObject thisGameObj5;
	public GameObject thisGameObj6;
	public GameObject thisGameObj7;
	public GameObject thisPanel;
	public GameObject shopPanel;
	public bool isPlayGame = false;
	
	private MainPanel main;
	
	/// <summary>
	/// Update hides ViewUi once, on the first frame where all four are true and isCreateDone is
	/// still false.
	/// </summary>
	public bool item1 = false;
	public bool item2 = false;
	public bool item3 = false;
	public bool item4 = false;
	public bool isCreateDone = false;
	
	public GameObject viweCarmer;
	
	/// <summary>
	/// Set by Start when it has already captured the masks, so PlayGameStart does not capture them
	/// a second time.
	/// </summary>
	private bool isStartCreate = false;
	
	public bool isSelecteHeroOpen = false;
	
	//控制物体消失出现的自动时间，数量
	private float delayTime = 0.0f;
	
	/// <summary>
	/// Frame countdown; -1 means idle. Setting it to 2 counts down to 1, then 0, and at 0 the side
	/// and extra buttons are hidden.
	/// </summary>
	private int isOpenPanel = -1;
	
	//微博控制器
	public GameObject WeiBoController;
	
	//背景色
	public UISprite BgColor;
	
	void Start () {

		//初始化隐藏左右快捷键
		NGUITools.SetActive(thisGameObj2,false);		

		NGUITools.SetActive(thisGameObj4,false);
		
		//是否要关闭微博功能
		if( TempRunInfo.CMCC_CLOSE_WEIBO == true ){
			NGUITools.SetActive(addCloseObjec3,false);
		}
		
		// Masks are captured here only when TempRunInfo.scoring is not null; otherwise
		// PlayGameStart must capture them later.
		if( TempRunInfo.scoring != null ){
			camerViwe2 = camer2.GetComponent<UICamera>().eventReceiverMask.value;
			camerViwe3 = camer3.GetComponent<UICamera>().eventReceiverMask.value;
			camerViwe5 = camer5.GetComponent<UICamera>().eventReceiverMask.value;
			camerViwe6 = camer6.GetComponent<UICamera>().eventReceiverMask.value;
			ViewUiViwe = Scand.GetComponent<UICamera>().eventReceiverMask.value;
			
			viweCarmer.GetComponent<selecteUseringmap>().CreateUseMap();
			
			NGUITools.SetActive(prompter,false);
			NGUITools.SetActive(loadingPanel,false);
			Send ();

			main = (MainPanel)GameObject.Find("TempRunState").GetComponent(typeof(MainPanel));
			
			isStartCreate = true;
		}		
	}
	
	public void HideRightLeft(){
		if(thisGameObj2.active){
			NGUITools.SetActive(thisGameObj2,false);
		}
		if(thisGameObj4.active){
			NGUITools.SetActive(thisGameObj4,false);
		}
	}
	
	public void DisplayRightLeft(){
		if(!thisGameObj2.active){
			NGUITools.SetActive(thisGameObj2,true);
		}
		if(!thisGameObj4.active){
			NGUITools.SetActive(thisGameObj4,true);
		}
	}
	
	public void playGameOscl(){
		NGUITools.SetActive(ViewUi,false);
	}
	
	/// <summary>
	/// Same setup as Start without hiding prompter and loadingPanel; it runs only when Start has
	/// skipped it.
	/// </summary>
	public void PlayGameStart(){
		if(!isStartCreate){
			camerViwe2 = camer2.GetComponent<UICamera>().eventReceiverMask.value;
			camerViwe3 = camer3.GetComponent<UICamera>().eventReceiverMask.value;
			camerViwe5 = camer5.GetComponent<UICamera>().eventReceiverMask.value;
			camerViwe6 = camer6.GetComponent<UICamera>().eventReceiverMask.value;
			ViewUiViwe = Scand.GetComponent<UICamera>().eventReceiverMask.value;
			viweCarmer.GetComponent<selecteUseringmap>().CreateUseMap();

			Send ();

			main = (MainPanel)GameObject.Find("TempRunState").GetComponent(typeof(MainPanel));
		}
	}
	
	void Update () {
		//当所有资源都加载完了
		if(item1 && item2 &&  item3 &&item4 && !isCreateDone){
			playGameOscl();
			isCreateDone = true;
		}

		//place~
		//若为true时候
		if(isPlayGame){
			//若为false，即Y轴不为0的时候
			if(thisPanel.transform.localPosition.y != 0 ){
				// Sliding in: from 1003 the panel moves to 933, 863 and so on. On the fourteenth
				// frame it reaches 23, and since 23 - 70 is below 0 it snaps to 0. The buttons are
				// then shown, the shop list is cleared and messages are sent.
				float addy = thisPanel.transform.localPosition.y - 70.0f;
				thisPanel.transform.localPosition = new Vector3(0,addy,0);
				
				if( thisPanel.transform.localPosition.y - 70.0f < 0 ){
					NGUITools.SetActive(ViewUi,true);
					
					NGUITools.SetActive(thisGameObj2,true);
					NGUITools.SetActive(thisGameObj4,true);
					
					thisPanel.transform.localPosition = Vector3.zero;
					
					// Remembers the previous main object, which the slide-out restores.
					if( TempRunInfo.isMainObject != gameObject ){
						TempRunInfo.islastObject = TempRunInfo.isMainObject;
						TempRunInfo.isMainObject = gameObject;
					}
					
					//刷新游戏内银币数量 
					canSellnmb.GetComponent<AndroidSellPorpNmb>().RefreshAndroidGameSellNmb();
					
					TempRunInfo.CurrentCommanndObject = gameObject;
					TempRunInfo.ClierShopObjectList();
					Send();
					
					//玩家使用道具发信
					sendUpdatePorp("UpdateProp");
				}
			}
		}
		
		//pause~
		if(!isPlayGame){
			// Sliding out: from 0 the panel moves up 70 a frame and hides the UI every frame. At
			// 980, since 980 + 70 exceeds 1003, it snaps to 1003 and hands control back to main
			// and the shop panel.
			if(thisPanel.transform.localPosition.y != 1003 ){
				NGUITools.SetActive(ViewUi,false);
			
				NGUITools.SetActive(thisGameObj2,false);
				NGUITools.SetActive(thisGameObj4,false);
				
				float addy = thisPanel.transform.localPosition.y + 70.0f;
				
				
				thisPanel.transform.localPosition = new Vector3(0,addy,0);
				
				if( thisPanel.transform.localPosition.y + 70.0f > 1003 ){
					thisPanel.transform.localPosition = new Vector3(0,1003,0);
					
					main.retrunManHua();
					
					TempRunInfo.isMainObject = TempRunInfo.islastObject;
					
					//防止主游戏初始异常的处理
					if( shopPanel == null ){
						shopPanel = GameObject.Find("ShopPanel");
						shopPanel.GetComponent<shopWindowScripte>().playGame = gameObject;
					}
					
					shopPanel.GetComponent<shopWindowScripte>().CreateAddThisPanel(); 
				}
			}
		}
		
		//alert
		if( isOpenPanel > 0 ){
			isOpenPanel--;
			//alert
			if( isOpenPanel == 0 ){
				NGUITools.SetActive(thisGameObj2,false);
				NGUITools.SetActive(thisGameObj4,false);
				
				NGUITools.SetActive(addCloseObjec1,false);
				NGUITools.SetActive(addCloseObjec2,false);
				NGUITools.SetActive(addCloseObjec3,false);
			}
		}
	}
	
	public void OnClickSelectePlayer() {
        TempRunInfo.CreateSelectePlayer();
    }
	
	/// <summary>
	/// Sends the given message to target and all its active children, passing target as the
	/// argument; objects without a receiver are skipped silently.
	/// </summary>
	public void sendUpdatePorp(string fonctionNameText){
		var elts = target.GetComponentsInChildren<Transform>();
		for (int i = 0, im = elts.Length; i < im; ++i) {
			var trans = elts[i];
			trans.gameObject.SendMessage(fonctionNameText, target, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	//Android back callback
	public void androidCallBackClick(){
		OnClickCellBacke();
	}
	
	/// <summary>
	/// Blocks input on cameras 3, 5, 6 and Scand; camera 2 keeps its mask.
	/// </summary>
	public void openSelecteHero(){
		camer3.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer5.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer6.GetComponent<UICamera>().eventReceiverMask.value = 0;
		Scand.GetComponent<UICamera>().eventReceiverMask.value = 0;
	}
	
	public void CloseSelecteHero(){
		camer3.GetComponent<UICamera>().eventReceiverMask.value = camerViwe3;
		camer5.GetComponent<UICamera>().eventReceiverMask.value = camerViwe5;
		camer6.GetComponent<UICamera>().eventReceiverMask.value = camerViwe6;
		Scand.GetComponent<UICamera>().eventReceiverMask.value = ViewUiViwe;
		// After restoring input, Send is called again and this object becomes the current command
		// object.
		Send ();
		TempRunInfo.CurrentCommanndObject = gameObject ;
	}
	
	public void OpenSunPanel(){
		camer2.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer3.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer5.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer6.GetComponent<UICamera>().eventReceiverMask.value = 0;
		Scand.GetComponent<UICamera>().eventReceiverMask.value = 0;
	}
	
	/// <summary>
	/// Restores input only when the panel is fully shown at y 0; at any other position the call
	/// does nothing.
	/// </summary>
	public void CloseSunPanel(){
		
		
		if( this.thisPanel.transform.localPosition.y == 0  ){
			camer2.GetComponent<UICamera>().eventReceiverMask.value = camerViwe2;
			camer3.GetComponent<UICamera>().eventReceiverMask.value = camerViwe3;
			camer5.GetComponent<UICamera>().eventReceiverMask.value = camerViwe5;
			camer6.GetComponent<UICamera>().eventReceiverMask.value = camerViwe6;
			Scand.GetComponent<UICamera>().eventReceiverMask.value = ViewUiViwe;
			TempRunInfo.CurrentCommanndObject = gameObject ;
			NGUITools.SetActive(thisGameObj2,true);
			canSellnmb.GetComponent<AndroidSellPorpNmb>().RefreshAndroidGameSellNmb();
			NGUITools.SetActive(thisGameObj4,true);
			
			NGUITools.SetActive(addCloseObjec1,true);
			NGUITools.SetActive(addCloseObjec2,true);
			//是否要关闭微博功能
			if( TempRunInfo.CMCC_CLOSE_WEIBO == true ){
				//是否要关闭微博功能
				if( addCloseObjec3.activeSelf ){
					NGUITools.SetActive(addCloseObjec3,false);
				}
			}else{
				NGUITools.SetActive(addCloseObjec3,true);
			}
			
			NGUITools.SetActive(loadingPanel,false);
			TempRunInfo.isAttackLoading = false;
			
			sendUpdatePorp("UpdateProp");
		}
	}
	
	/// <summary>
	/// Blocks all five cameras and hides the buttons without saving masks. CloseSunPanel later
	/// restores the values captured at startup.
	/// </summary>
	public void OpenError(){
		camer2.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer3.GetComponent<UICamera>().eventReceiverMask.value = 0;
		camer5.GetComponent<UICamera>().eventReceiverMask.value = 0;
		Scand.GetComponent<UICamera>().eventReceiverMask.value = 0;
		
	 	camer6.GetComponent<UICamera>().eventReceiverMask.value = 0;

		NGUITools.SetActive(thisGameObj2,false);
		NGUITools.SetActive(thisGameObj4,false);
		
		NGUITools.SetActive(addCloseObjec1,false);
		NGUITools.SetActive(addCloseObjec2,false);
		NGUITools.SetActive(addCloseObjec3,false);
	}
	
	//点击游戏开始
	public void OnClickeStatreBattle() {
		//若可玩
		var isOpenPlay = 0;
		
		// isOpenPlay is -1 when the game is neither activated nor a demo. Then no map may start,
		// whatever its checkpoint.
		if( TempRunInfo.isGameActivate == false && TempRunInfo.isGameDemo == false ){
			isOpenPlay = -1;
		}				
		
		//根据地图选取
		if(selecteUseringmap.map == 1 && TempRunInfo.playerName.CheckpointOne == "1" && isOpenPlay == 0 ){
			OnClickeHuLaoGuanBattle();
		}else if(selecteUseringmap.map == 2 && TempRunInfo.playerName.CheckpointTwo == "1" && isOpenPlay == 0 ){
			OnClickeChibiBattle();
		}else if(selecteUseringmap.map == 3 && TempRunInfo.playerName.CheckpointThree == "1" && isOpenPlay == 0 ){
			OnClickeThridBattle();
		}else if(selecteUseringmap.map == 4 && TempRunInfo.playerName.CheckpointFour == "1" && isOpenPlay == 0 ){
			OnClickeFourBattle();
		}else{
			// Not activated: the test flag shows the panel with type 2, a network type equal to
			// MODO_NOT_RAMCARD shows type 1, type 0 activates directly, and any other type opens
			// the UpdateVersion panel.
			if( isOpenPlay == -1 ){
			
				var CreateObject = (GameObject)Resources.Load("public/AndroidNotRamCord");
				
				if(  TempRunInfo.isSamsungTest == true ){
					CreateObject.GetComponent<CloseNoRamCard>().type = 2;
					CreateObject.GetComponent<CloseNoRamCard>().init();
					var obj1 = ((GameObject)Instantiate(CreateObject));
				}else if( PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD ){
					//没有SD卡状态下的输出状态
					CreateObject.GetComponent<CloseNoRamCard>().type = 1;
					CreateObject.GetComponent<CloseNoRamCard>().init();
					var obj = ((GameObject)Instantiate(CreateObject));
				}else if( PluginInterface.GetNetworkType() == 0 ){
					//普通状态下~激活处理！
					TempRunInfo.gameActivate();
				}else{
				
					var CreateObjectst = (GameObject)Resources.Load("public/UpdateVersion");
					CreateObjectst.GetComponent<UpdateVersionScripte>().panelType = 2 ;
					
					// The UpdateVersion panel is given body 1 for map 1 and body 2 for every other
					// map.
					var mapBody = 2;

					if( selecteUseringmap.map == 1 )
						mapBody = 1;
						
					CreateObjectst.GetComponent<UpdateVersionScripte>().androidGameActivate(mapBody);
					Instantiate(CreateObjectst);
					
				}
			}else{
				//等待解锁界面
				
				//无卡版本检测！
				var CreateObject = (GameObject)Resources.Load("public/AndroidNotRamCord");
				
				if(  TempRunInfo.isSamsungTest == true ){
					CreateObject.GetComponent<CloseNoRamCard>().type = 2;
					CreateObject.GetComponent<CloseNoRamCard>().init();
					var obj1 = ((GameObject)Instantiate(CreateObject));
				}else{
				
					TempRunInfo.CreateNotyetUnLock();
				}	
			}
		}
	}
	
	public void CloseNotYetUnLockPlay(){
		TempRunInfo.CloseNotyetUnLock();
	}
	
	//点击赤壁之战
	public void OnClickeChibiBattle() {
		TempRunInfo.isPlayingGame = true;
		Destroy(TempRunInfo.playerSelecteRole);
		TempRunInfo.playerSelecteRole = null ;
		TempRunInfo.UpdatePlayNameScenseId("2");
		//游戏开始时候里面没有东西了！
		TempRunInfo.ClierObjectList();
		// The scene id stored here is "2", but the build index passed on for loading is "1"; the
		// HuLaoGuan handler swaps these. Maps 3 and 4 use the same number for both.
		AutoGCController.GC(new AutoGCController.GC_CALLBACK(onGCComplete), "1");
		TempRunInfo.OpenLoadInfo();
		TempRunInfo.ClierShopObjectList();
		TempRunInfo.weiboController  = null ;
	}
	//点击虎牢关之战
	public void OnClickeHuLaoGuanBattle() {
		TempRunInfo.isPlayingGame = true;
		Destroy(TempRunInfo.playerSelecteRole);
		TempRunInfo.playerSelecteRole = null ;
		TempRunInfo.UpdatePlayNameScenseId("1");
		//游戏开始时候里面没有东西了！
		TempRunInfo.ClierObjectList();
		AutoGCController.GC(new AutoGCController.GC_CALLBACK(onGCComplete), "2");
		TempRunInfo.OpenLoadInfo();
		TempRunInfo.ClierShopObjectList();
		TempRunInfo.weiboController  = null ;
	}
	
	
	/// <summary>
	/// Parses the string argument as a build index and loads that scene asynchronously; a null
	/// argument loads nothing.
	/// </summary>
	void onGCComplete(object callbackArg)
	{
		if( callbackArg != null)
			Application.LoadLevelAsync(int.Parse((string)callbackArg));
	}
	//点击滚桥
	public void OnClickeThridBattle() {
		TempRunInfo.isPlayingGame = true;
		Destroy(TempRunInfo.playerSelecteRole);
		TempRunInfo.playerSelecteRole = null ;
		TempRunInfo.UpdatePlayNameScenseId("3");
		//游戏开始时候里面没有东西了！
		TempRunInfo.ClierObjectList();
		
		AutoGCController.GC(new AutoGCController.GC_CALLBACK(onGCComplete), "3");
		
		TempRunInfo.OpenLoadInfo();
		TempRunInfo.ClierShopObjectList();
		TempRunInfo.weiboController    = null ;
	}
	//开火烧谷仓
	public void OnClickeFourBattle() {
		TempRunInfo.isPlayingGame = true;
		Destroy(TempRunInfo.playerSelecteRole);
		TempRunInfo.playerSelecteRole = null ;
		TempRunInfo.UpdatePlayNameScenseId("4");
		//游戏开始时候里面没有东西了！
		TempRunInfo.ClierObjectList();
		AutoGCController.GC(new AutoGCController.GC_CALLBACK(onGCComplete), "4");
		
		TempRunInfo.OpenLoadInfo();
		TempRunInfo.ClierShopObjectList();
		TempRunInfo.weiboController    = null ;
	}
	
	
	public void Send() {

		// If there is no valid function name, then there is nothing to do
		if (string.IsNullOrEmpty(functionName)) return;
		
		// If there is no target specified, notify all child elements
		if (target == null) target = this.gameObject;
		
		// Notify elements
		var elts = target.GetComponentsInChildren<Transform>();
		// Every transform under target receives the message, with this object, not target, as the
		// argument.
		for (int i = 0, im = elts.Length; i < im; ++i) {
			var trans = elts[i];
			trans.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	//返回地图（腾出OBJ=主界面空间，给地图使用）
	public void OnClickCellBacke(){
		isPlayGame = false;
		main.OnClosePassMy();
	}
	
	/// <summary>
	/// Loads scene 5 on top of this one and blocks input. Two frames later the Update countdown
	/// hides the buttons.
	/// </summary>
	public void OnClickGoShop(){
		Application.LoadLevelAdditive(5);
		OpenSunPanel();
		isOpenPanel = 2;
	}
	
	//点击战友挑战按钮
	public void OnClickAttackButton(){
		
		//无卡版本检测
		if(  TempRunInfo.isSamsungTest == true ){
			var CreateObject = (GameObject)Resources.Load("public/AndroidNotRamCord");
			CreateObject.GetComponent<CloseNoRamCard>().type = 2;
			CreateObject.GetComponent<CloseNoRamCard>().init();
			var obj1 = ((GameObject)Instantiate(CreateObject));
			return;
		}
		var sigle = true ;
		
		// The loading panel is shown and input is blocked before the network check. Each branch
		// below must clear them, or a later callback such as _OpenFriendAttack must.
		TempRunInfo.onClickAttackFriend = true ;
		//打开加载动画
		NGUITools.SetActive(loadingPanel,true);
		TempRunInfo.isAttackLoading = true ;
		
		//打开错误界面
		OpenError();
		if( PluginInterface.GetNetSignal() != 0 ){
			//调用微博登陆，若登陆成功，继续，若登陆失败，提示后点击旁边，关闭 
			if( JalriTo.Board.WeiboBoard.IsWeiboLogin() == false ){
				TempRunInfo.CurrentCommanndObject = prompter ;
				NGUITools.SetActive(prompter,true);
				NGUITools.SetActive(loadingPanel,false);
				TempRunInfo.isAttackLoading = false ;
			}else{
				
				//加载好友挑战数据
				if( TempRunInfo.weiboController != null ){
					TempRunInfo.weiboController.OnRefreshFriend();
				}
			}
		}else{//无网！
		
			// No network signal: creates the connection error panel at the origin.
			var obj = (GameObject)Resources.Load("public/LineErorr") ;
			var er =	((GameObject)Instantiate(obj,Vector3.zero,Quaternion.identity));
			er.GetComponent<CloseThisErrorLinkPanel>().onCreate();
		}				
	}
	public void WeiBoBindOver(){
		NGUITools.SetActive(loadingPanel,false);
		TempRunInfo.isAttackLoading = false ;
		NGUITools.SetActive(prompter,false);
	}
	public void OnClickBindWeiBo(){
		//20130514（加载界面有时候隔一段时间会有，是清除掉了）
		if( loadingPanel.active ){
			NGUITools.SetActive(loadingPanel,false);
		}
		TempRunInfo.isAttackLoading = false ;
		NGUITools.SetActive(prompter,false);
	}
	/// <summary>
	/// Closing the prompter also restores camera input through CloseSunPanel.
	/// </summary>
	public void onClickChildMouse(){
		NGUITools.SetActive(prompter,false);
		CloseSunPanel();
	}
	public void _OpenFriendAttack(){
		//关闭加载动画
		NGUITools.SetActive(loadingPanel,false);
		TempRunInfo.isAttackLoading = false ;
		// Scene 9 is loaded on top, and the countdown hides the menu buttons two frames later.
		Application.LoadLevelAdditive(9);
		isOpenPanel = 2 ;
	}
	
}
