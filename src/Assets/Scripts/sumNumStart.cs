/*
 * Runs a sliding panel with five action buttons, left and right arrows and a preview window. It
 * keeps a global main object and a button list in TempRunInfo up to date. The static isOpenTongJi
 * flag drives Update: true slides the panel down to y=0 and then builds its contents, and false
 * slides it up to y=1003 and hands control to the shop panel and MainPanel. OpenSunPanel and
 * CloseSunPanel block and restore input on four NGUI cameras around the shop scene and the
 * purchase flow. OnClickGoRmbShop chooses between prompts, activation and a paid purchase, and
 * SellOver handles the result.
 */
using UnityEngine;

public class sumNumStart : MonoBehaviour {//武器積分栏
	public GameObject imagButton1;//复活按钮
	public GameObject imagButton2;//双倍积分按钮
	public GameObject imagButton3;//换装
	public GameObject imagButton4;//换图
	public GameObject imagButton5;//分享
	public UISprite  canSellnmb;//换图	
	
	public GameObject ViweUI;//预览窗口
	public UISprite CMCCNotImage;//分享
	
	public GameObject zuoButton;//左
	public GameObject youButton;//右
	
	public  GameObject camer1;//相机
	public  GameObject camer2;//相机
	public  GameObject camer3;//相机
	public  GameObject camer4;//相机
	
	public GameObject thisPanel;//当前窗口
	public GameObject shopPanel;//商店窗口
	

	public bool isCreateOne;
	public bool isCreateTwo;
	public bool isCreateThree;
	public bool isCreateFour;
	int camerVilue2;
	int camerVilue3;
	int camerVilue4;
	int camerVilue1;
	/// <summary>
	/// Frame countdown: -1 means idle. OnClickGoShop sets it to 2, and Update counts it down and
	/// hides all five buttons when it reaches 0.
	/// </summary>
	int isOpenShop=-1;
	/// <summary>
	/// Static and public, so any script can open or close the panel; Update reacts on the next
	/// frame.
	/// </summary>
	public static bool isOpenTongJi= false;
	bool isCreateDone;
	public GameObject viweUICarmer;
	MainPanel main;
	void Start () {
		// The original masks are saved here, before OpenSunPanel can zero them, so CloseSunPanel
		// can put them back.
		camerVilue1=camer1.GetComponent<UICamera>().eventReceiverMask.value;
		camerVilue2=camer2.GetComponent<UICamera>().eventReceiverMask.value;
		camerVilue3=camer3.GetComponent<UICamera>().eventReceiverMask.value;
		camerVilue4=camer4.GetComponent<UICamera>().eventReceiverMask.value;
		// Keeps the previous main object so that OnClickCellBacke can restore it.
		TempRunInfo.islastObject=TempRunInfo.isMainObject;
		TempRunInfo.isMainObject=gameObject;//配置全局变量
		TempRunInfo.AddGameObjectList(imagButton1);
		TempRunInfo.AddGameObjectList(imagButton2);
		// Button 3 is hidden at once but still registered below.
		NGUITools.SetActive(imagButton3,false) ;

		if(TempRunInfo.CMCC_CLOSE_WEIBO){//移动不允许微博
			CMCCNotImage.alpha=0;
			NGUITools.SetActive(imagButton5,false) ;}
		TempRunInfo.AddGameObjectList(imagButton3);
		TempRunInfo.AddGameObjectList(imagButton4);
		TempRunInfo.AddGameObjectList(imagButton5);
		NGUITools.SetActive(youButton,false) ;
		NGUITools.SetActive(zuoButton,false) ;
		 main=(MainPanel)GameObject.Find("TempRunState").GetComponent(typeof(MainPanel));
		TempRunInfo.CloseLoadInfo();//关闭加载24.png
	}
	

	void Update () {
					if(isOpenTongJi){//아이템열기
			if(thisPanel.transform.localPosition.y !=0){
				// The panel moves 70 per frame. From 1003, after 14 steps y is 23, and 23-70 is
				// negative, so it snaps to exactly 0. The open-time setup then runs once, because
				// the exact-zero guard stops further steps.
				float tempY=thisPanel.transform.localPosition.y-70f ;
				thisPanel.transform.localPosition=new Vector3(0,tempY,0) ;
				if(thisPanel.transform.localPosition.y-70f<0){
					TempRunInfo.islastObject=TempRunInfo.isMainObject;
						TempRunInfo.isMainObject=gameObject;//配置全局变量
						TempRunInfo.AddGameObjectList(imagButton1);
						TempRunInfo.AddGameObjectList(imagButton2);
						if(imagButton3.active) NGUITools.SetActive(imagButton3,false) ;
						canSellnmb.GetComponent<AndroidSellPorpNmb>().RefreshAndroidGameSellNmb();//刷新销售界面上的5个按钮的金钱显示
						TempRunInfo.AddGameObjectList(imagButton4);
						TempRunInfo.AddGameObjectList(imagButton5);
						viweUICarmer.GetComponent<selectTongjiMap>().CreateUseMap();
						
					thisPanel.transform.localPosition=Vector3.zero ;//使按钮回到原来位子
//이제 오른쪽 왼쪽 버튼 활성화
					TempRunInfo.CurrentCommanndObject=gameObject;
					NGUITools.SetActive(youButton,true);
					NGUITools.SetActive(zuoButton,true);
					NGUITools.SetActive(ViweUI,true);
					TempRunInfo.ClierShopObjectList();
					}
			}
		}
		
		
		if(!isOpenTongJi){//아이템닫기
			// Mirror of the opening slide. From 0, after 14 steps y is 980, and 980+70 passes
			// 1003, so it snaps to 1003 and the close-time handoff runs once. The arrows and
			// preview are hidden on every frame of the slide.
			if(thisPanel.transform.localPosition.y !=1003){
					NGUITools.SetActive(youButton,false);
					NGUITools.SetActive(zuoButton,false);
					NGUITools.SetActive(ViweUI,false);
				float tempY=thisPanel.transform.localPosition.y+70f ;
				thisPanel.transform.localPosition=new Vector3(0,tempY,0) ;
				if(thisPanel.transform.localPosition.y+70f>1003){
					camer4.transform.localPosition=new Vector3(0,0,0);
					thisPanel.transform.localPosition=new Vector3(0,1003,0) ;
				        // shopPanel is looked up by name only when it was not assigned.
				        if(shopPanel==null){ shopPanel=GameObject.Find("ShopPanel");}
						shopPanel.GetComponent<shopWindowScripte>().CreateAddThisPanel();
				
					TempRunInfo.ClierObjectList();
				    main.retrunManHua();
					}
			}
		}
		
		
		// The four flags are public and set from outside; isCreateDone makes the preview hide
		// happen only once after all four are true.
		if(isCreateOne && isCreateTwo && isCreateThree && isCreateFour&& !isCreateDone){//配置相机
				isCreateDone=true;
				NGUITools.SetActive(ViweUI,false) ;
			}
		if(isOpenShop>0){//판매 창비활성화 0.2초 후 
			isOpenShop=isOpenShop-1;
			if(isOpenShop==0){
				NGUITools.SetActive(imagButton1,false);
				NGUITools.SetActive(imagButton2,false);
				NGUITools.SetActive(imagButton3,false);
				NGUITools.SetActive(imagButton4,false);
				NGUITools.SetActive(imagButton5,false);
			}
		}
	}
	/// <summary>
	/// Back-key entry point; it does the same as the back button.
	/// </summary>
	public void androidCallBackClick(){
		OnClickCellBacke();
	}
	public void OpenSunPanel(){
			// A mask of 0 makes these NGUI cameras send events to no layer, so the panel ignores
			// input while the shop is on top.
			camer1.GetComponent<UICamera>().eventReceiverMask.value=0;
			camer2.GetComponent<UICamera>().eventReceiverMask.value=0;
			camer3.GetComponent<UICamera>().eventReceiverMask.value=0;
			camer4.GetComponent<UICamera>().eventReceiverMask.value=0;
	}
	
	public void CloseSunPanel(){
		
			camer1.GetComponent<UICamera>().eventReceiverMask.value=camerVilue1;
			camer2.GetComponent<UICamera>().eventReceiverMask.value=camerVilue2;
			camer3.GetComponent<UICamera>().eventReceiverMask.value=camerVilue3;
			camer4.GetComponent<UICamera>().eventReceiverMask.value=camerVilue4;
		
		TempRunInfo.CurrentCommanndObject=gameObject;
		canSellnmb.GetComponent<AndroidSellPorpNmb>().RefreshAndroidGameSellNmb();//刷新销售界面上的5个按钮的金钱显示
		// The buttons are rebuilt only if the shop countdown hid them; button 3 stays hidden, and
		// button 5 follows the CMCC flag.
		if(!imagButton1.active){
			NGUITools.SetActive(imagButton1,true);
			NGUITools.SetActive(imagButton2,true);
			if(imagButton3.activeSelf) NGUITools.SetActive(imagButton3 ,false);
			if(TempRunInfo.CMCC_CLOSE_WEIBO){////停止服务器原创
			
				if(imagButton5.activeSelf) NGUITools.SetActive(imagButton5 ,false);
			}else{
				NGUITools.SetActive(imagButton5,true);
			}
			NGUITools.SetActive(imagButton4,true);
			
			
			
		}
	}

	
	public void OnClickCellBacke()
	{
		// Clearing the static flag starts the slide-up in Update on the next frame.
		isOpenTongJi=false;
		TempRunInfo.isMainObject=TempRunInfo.islastObject;//配置全局变量

		main.OnClosePassMy();
	}
	 public void  OnClickGoShop(){
 		// Loads build scene 5 on top of the current scene, without unloading it.
 		Application.LoadLevelAdditive(5);
 		TempRunInfo.isShopTypeOf2=true;
 		isOpenShop=2;
 		OpenSunPanel();
 	}

	public void OnClickGoRmbShop()
	{
		// Each of the two early branches only shows a CloseNoRamCard prompt, with type 2 or 1, and
		// returns without buying.
		if(TempRunInfo.isSamsungTest)
		{
		
			GameObject Prompt  = (GameObject)Resources.Load("public/AndroidNotRamCord");
			Prompt.GetComponent<CloseNoRamCard>().type=2;
			Prompt.GetComponent<CloseNoRamCard>().init();
			GameObject currentcachePrompt  = (GameObject)Instantiate(Prompt);
			return;
		}
		if(PluginInterface.GetNetworkType() ==TempRunInfo.MODO_NOT_RAMCARD)//ramcard없음
		{
			
			GameObject Prompt  = (GameObject)Resources.Load("public/AndroidNotRamCord");
			Prompt.GetComponent<CloseNoRamCard>().type=1;
			Prompt.GetComponent<CloseNoRamCard>().init();
			GameObject currentcachePrompt  = (GameObject)Instantiate(Prompt);
			return;		
		}
		//调用 金币商城
		
		if(TempRunInfo.isGameActivate)//为激活游戏
		{
			// Network type 0 allows a direct purchase. The action is logged remotely when there is
			// a signal, otherwise locally with status -1 and the current time. The shop list is
			// then hidden and DoFee is called, with SellOver as its callback.
			if(PluginInterface.GetNetworkType()==0)//可以直接购买的
			{
				if(PluginInterface.GetNetSignal()!=0)
					JalriTo.Board.WeiboBoard.SaveUserAction(saveUserActionCallBack,"sg_charge_"+PluginInterface.GetNetworkType(), 0);
				else
					saveUserActionCallBack(-1,"sg_charge_"+PluginInterface.GetNetworkType(), JalriTo.Utils.Util.currentTimeMillis()+"");
				TempRunInfo.setShopListSee(false);
				PluginInterface.DoFee(8,SellOver,null);
			}else{
				GameObject rmbrompt = (GameObject)Instantiate(Resources.Load("public/CreateRmbPrompt"),Vector3.zero,Quaternion.identity);
			}
		}
		else//游戏未被激活 
		{
			// When the game is not yet active, a network type of 0 activates it directly;
			// otherwise an activation prompt is created.
			if(PluginInterface.GetNetworkType()==0)//可以直接激活
			{
				TempRunInfo.gameActivate();
			}
			else//未联网
			{
				GameObject Prompt  = (GameObject)Resources.Load("public/UpdateVersion");
				Prompt.GetComponent<UpdateVersionScripte>().panelType=2;//打开激活提示面板
				int isInit=2 ;//isInit=2就是提示激活面板。1 是初始化更新面板
				Prompt.GetComponent<UpdateVersionScripte>().androidGameActivate(isInit);
				GameObject updateVs=  (GameObject)Instantiate(Prompt);
			}
		}
	}

	/// <summary>
	/// Only status 0 grants the coin product. Whatever the status, the statistics view is rebuilt,
	/// camera input is restored and the shop list is shown again.
	/// </summary>
	public void SellOver(int type,int status,object callbackArg)
	{
		if(status==0)//成功
		{
			TempRunInfo.ReceivRetrun("com.prinoto.sanguo.coins3000",true);
		}
		GameObject tongOBjcet =GameObject.Find("/tongji(Clone)/View Sdate/Anchor/Offset" );
		sendManager(tongOBjcet,"createTongjiStart");
		CloseSunPanel();
		TempRunInfo.setShopListSee(true) ;
	}
	
	private void sendManager(GameObject obj,string functionName) {
		// GetComponentsInChildren includes obj itself. Each object gets the message with obj as
		// its argument, and objects without a handler are skipped silently.
		foreach(Transform trsf in obj.GetComponentsInChildren<Transform>()) {
			trsf.gameObject.SendMessage(functionName, obj, SendMessageOptions.DontRequireReceiver);
		}
	}

  /// <summary>
  /// Matches the callback shape SaveUserAction expects and passes the result straight to
  /// TempRunInfo's file log.
  /// </summary>
  private void saveUserActionCallBack(int status,string userAction,string strTime){
    TempRunInfo.SaveUserActionFile(status, userAction, strTime);
  }
	
}
