/*
 * Holds the game's process-wide runtime state as static fields and persists it to XML. At start,
 * LoadPlayerData reads or creates the player, purchase, score and settings files. It then overlays
 * unlock flags and gold read through PluginInterface, and derives hero ownership from the shop
 * table in shopPorp, which must already be assigned. Later calls such as UpdateScoring,
 * UpdateExpRow, UpdateBuyPorpShop, UpdateGold and the small Update setters change the in-memory
 * objects and rewrite the whole matching XML file each time. Gold is kept both in scoring.GoldMass
 * and under the sg_gold plugin key, and UpdateGold writes both. The remaining methods show, hide
 * or message UI objects that other scripts store here, often by broadcasting to every object under
 * isMainObject or CurrentCommanndObject.
 */
using UnityEngine;

using System.IO;
using JalriTo.Board;
using JalriTo.Board.Database;
using JalriTo.Utils;
using System.Collections.Generic;


/// <summary>
/// Everything is static, so this state lasts for the whole process and is shared by every scene;
/// fields keep the initial values below until LoadPlayerData or other scripts fill them.
/// </summary>
public static class TempRunInfo
{
    /// <summary>
    /// Current player record; LoadPlayerData fills it from PlayerName.xml or a default, and
    /// CreateLockUnlock, UpdateExposurelock, UpdateChangeHero and the UpdatePlay setters read or
    /// change it and rewrite the whole file, so it must be loaded before any of them run.
    /// </summary>
    public static Weapon playerName = null;
    /// <summary>
    /// Per-scene score totals plus the gold balance, all as strings; every arithmetic use goes
    /// through int.Parse, so a non-numeric or out-of-range value stored here makes those methods
    /// throw.
    /// </summary>
    public static ScoringSave scoring = null;
    /// <summary>
    /// 英雄拥有信息
    /// </summary>
    public static HeroMessage hero = null;
	/// <summary>
	/// 成长等级表
	/// </summary>
    public static RoleConfigExploits exp = null;
	/// <summary>
	/// 好友晒分模块保存信息
	/// </summary>
    public static RoleConfigDistWeiBo friendsDeathDist=new RoleConfigDistWeiBo();
	
    //保存玩家操作记录模块
    public static RoleConfigSaveUserAction SaveActionInfo = new RoleConfigSaveUserAction();
		
	// 道具表
	public static RoleConfigShopPorp shopPorp=null;
	public static bool ShopWeiBoFaSong = false;
	public static bool DideWeiBoFaSong = false;
	/// <summary>
	/// Set true only as the last step of LoadPlayerData, so it stays false if loading throws part
	/// way.
	/// </summary>
	public static bool isIntit = false;
	/// <summary>
	/// Shown or hidden by RmbLaoding, which skips the call while this is null or destroyed.
	/// </summary>
	public static GameObject RMBLaoding=null;
	public static GameObject errorWeibo=null;
	/// <summary>
	/// Root of the main UI; several methods broadcast OpenSunPanel or CloseSunPanel to every active
	/// Transform under it, and sendMainPanelSaveAction reaches MainPanel only when this object is
	/// named TempRunState.
	/// </summary>
	public static GameObject isMainObject = null;
	public static GameObject islastObject=null;
	/// <summary>
	/// Dereferenced without a null check by UpdateExpRow whenever experience rows 29 or 30 are
	/// reached.
	/// </summary>
	public static shopWindowScripte shoppingScripte=null;
	public static GameObject updateVersionPanel=null;
	public static GameObject LoadInfoPar=null;
	public static GameObject StartAnimation=null;
	
	public static string checkPoint;
	
	/// <summary>
	/// Current loading bar; setLaod and DestoryLoad keep at most one, running DestryLaod on the
	/// previous one before a new reference is stored.
	/// </summary>
	public static LoadPanel laod=null;
	public static WeiBojicheng weibe=null;
	
	public static GameObject AndroidChangeHeroPrompt=null;
	public static GameObject AndroidChangeHeroPrompt2=null;
	public static WeiBojicheng OpenWeiBoConfirmationPanel=null;
	public static GameObject WeiBoConfirmationPanel=null;
	public static bool isStopPlayGame=false;
	
	public static RmbShopWindow rmb=null;
	
	public static GameObject EncounterBoss=null;
	
	// 主界面
	public static GameObject loginMum=null;
	
	public static GameObject NotyetUnlock=null;
	
	/// <summary>
	/// Scene-unlock prompt used without null checks by OpenAndriodScenePrompt and
	/// closeAndriodScenePrompt.
	/// </summary>
	public static GameObject NotyeUnlockAndriod=null;
	
	/// <summary>
	/// Role-unlock prompt driven by CreateLockUnlock and its Close counterparts; all of them assume
	/// it is assigned and carries setPromptPanel.
	/// </summary>
	public static GameObject LockUnlock=null;
	
	// 调控ui声音和灵敏度
	
	public static float MusicVolume=0.0f;
	public static float SoundVolume=0.0f;
	/// <summary>
	/// Loaded from Opreation.xml with invariant culture and written back the same way by
	/// UpdateOpreation, so the file uses a decimal point whatever the device locale.
	/// </summary>
	public static float Sensitivity=0.0f;
	/// <summary>
	/// Copy of SoundVolume taken at load time; UpdateOpreation does not persist it.
	/// </summary>
	public static float linshiSond=0.0f;
	
	//松开不触发其他EVENT事件集合
	public  static List<GameObject> outSetList = new List<GameObject>();
	
	//商城窗体负载list
	public static List<GameObject> OpenRMBShopList=new List<GameObject>();
	
	//是否通过复活卡进入checkpoint
	public static bool isCellBackCheckPoint=false;
					
	//是否第一启动游戏
	public static bool isFirstOpenGame=true;
	
	//判读是否是安卓的一。全继续手机的一半的数据可以显示   = false,为手机的一半数据
	public static bool isShopTypeOf2 = false;
	
	//时候打死好友后开通攻击好友面板
	public static GameObject AttackFriendPanel=null;
	
	//保存好友胜利等级信息
	public static UserInfo AttackFriendInfo=null;
	
	//安卓英雄购买提示没金币
	public static GameObject AndroidHeroPromptNoMoney=null;
	
	//安卓商城打开提示没金币
	public static GameObject openShopScenePromptNoMoney=null;
		
	//安卓商城打开
	public static GameObject androidShopOpenNoMoney=null;	
	
	//建立商城窗体
	public static RmbShopWindow OpenShopWindow=null;
	//判断是否打开英雄选择界面
	public static bool isOpenSelecteHero=false;
	
	//用于存储是否已经进入了游戏s
	public static bool isAndroidSaveGame=false;
	
	//用于判断游戏时候是否已经进入了游戏
	public static bool isPlayingGame=false;
	
	//用于区分是否是强制升级
	public static bool isforceVersion=false;
	
	//暂停界面
	public static onPausePanelScripte pause=null;
	
	//保存选项面板是否打开
	public static GameObject playerSelecteRole=null;
	
	/// <summary>
	/// Set true by CreateSelectePlayer; nothing here resets it.
	/// </summary>
	public static bool isSelectPlayerOpen=false;
	
	/// <summary>
	/// Despite its flag-like name this holds a GameObject; closeCambistPanelLoad requires it to be
	/// non-null and to carry CambistScript.
	/// </summary>
	public static GameObject isCambistPanelOpen=null;
	
	public static WeiboBoardController weiboController=null;
	
	//保存商店界面的购买道具信息
	public static List<ShopBuyMony> shopBuy=null;
	
	/// <summary>
	/// 判断是否是试玩
	/// </summary>
	public static bool isGameDemo=true;
	
	/// <summary>
	/// 记录我只玩游戏的次数
	/// </summary>
	public static int playDemoTime = 0;
	//标记游戏是否激活
	public static bool isGameActivate=false;
	// 游戏玩的次数,判断是否弹出激活界面
	public static int MUST_ACTIVATE_GAME_TIME = 3;
	// 游戏玩的时间
	public static float mustActivatePlayTime = 0.0f;
	
	// 保存是否是三星测试
	public static bool isSamsungTest = false;
	
	/// <summary>
	/// 用于存储朋友好友信息
	/// </summary>
	public static Dictionary<long,FriendAttackInfo> FriendInfoFirstSceneList=new Dictionary<long, FriendAttackInfo>();
	/// <summary>
	/// Friend tables for scene ids 1, 2 and 3 of UserFriendContrasts, which uses zero-based ids,
	/// unlike the one-based scene ids of UpdateScoring.
	/// </summary>
	public static Dictionary<long,FriendAttackInfo> FriendInfoSecondSceneList=new Dictionary<long, FriendAttackInfo>();
	public static Dictionary<long,FriendAttackInfo> FriendInfoThirdSceneList=new Dictionary<long, FriendAttackInfo>();
	public static Dictionary<long,FriendAttackInfo> FriendInfoFourSceneList=new Dictionary<long, FriendAttackInfo>();
	public static string APP_STORE_URL = " http://downloads.example/download/getapk.do?appid=" + 2;
	
	/// <summary>
	/// 保存是否记录单局对战模式角色信息
	/// </summary>
	public static FriendAttackInfo playerUserInfoFirstScene=new FriendAttackInfo();
	/// <summary>
	/// With the entry above, the player's own record for scene ids 0 to 3, replaced by the myRank
	/// argument of UserFriendContrasts.
	/// </summary>
	public static FriendAttackInfo playerUserInfoSecondScene=new FriendAttackInfo();
	public static FriendAttackInfo playerUserInfoThirdScene=new FriendAttackInfo();
	public static FriendAttackInfo playerUserInfoFourScene=new FriendAttackInfo();
	
	/// <summary>
	/// 标记好友配对,配对完成显示超越面板
	/// </summary>
	public static List<FriendAttackInfo> FriendSurpassed=new List<FriendAttackInfo>();
	/// <summary>
	/// Set by UserFriendContrasts when any friend ranks below the player; nothing here clears it or
	/// FriendSurpassed, so entries pile up across calls until other code resets them.
	/// </summary>
	public static bool isFriendSurpassed = false;
	
	
	public static CloseNoRamCard ramCard=null;
	public static bool onClickAttackFriend = false;
	
	/// <summary>
	/// 用来确定微博分享
	/// </summary>
	public static int shareMode = 0;
	
	//用于区分是好友配对还是单局对战
	public static bool isChallengeFriend = false;
	
	//用于好友初始化完成再开启面板
	public static bool isOpenCreatFriend = false;
	//用于弹出错误提示框
	public static bool isOpenFriendPenalError = false;
	public static bool isLoginFriend = false;
	/// <summary>
	/// 初始化UI显示
	/// </summary>
	public static bool isInitMainOver = false;
	public static bool isOpenpay= true;
	
	// 判断三网关闭弹出分享
	public static bool CMCC_CLOSE_WEIBO = true;
	//微博分享的样式是否屏幕分享 1为截屏样式，2为平面样式
	public static int weiboType = 1;
	
	public static bool isAttackLoading = false;
	
	
	/// <summary>
	/// Target of androidIsCallBackCommand when no update panel exists; CreateNotyetUnLock sets it,
	/// and CloseNotyetUnLock leaves it pointing at the hidden panel.
	/// </summary>
	public static GameObject CurrentCommanndObject=null;
	
	public static bool isOpenShop = false;
	
	public static GameObject lineErro = null;
	
	public static int MODO_NOT_RAMCARD = -3;
	
	/// <summary>
	/// 是否播放继续幸存者动画
	/// </summary>
	public static bool isOpenPlayDead = false;
	
	public static void closeCambistPanelLoad()
    {
        isCambistPanelOpen.GetComponent<CambistScript>().CloseLoading();
    }
	

	public static void ClierAttackFriendPanel()
	{
		onClickAttackFriend = false;
		
		// GetComponentsInChildren includes the root itself and, by default, only active objects;
		// DontRequireReceiver lets objects without a CloseSunPanel method pass silently instead of
		// raising an error.
		Transform[] arr = TempRunInfo.isMainObject.GetComponentsInChildren<Transform>();
		foreach (Transform trans in arr)
		{
			trans.gameObject.SendMessage("CloseSunPanel",TempRunInfo.isMainObject,SendMessageOptions.DontRequireReceiver);
		}
		// Only the reference is dropped; the panel object itself is neither hidden nor destroyed
		// here.
		AttackFriendPanel=null;
	}

	

	// ------------------------ 保存激活文件 (开始) -----------------------------
	// 标记是否是试玩
	public static void saveActivateFile (string activateType)
	{
		
		// While isSamsungTest is set nothing is recorded, neither in memory nor through the
		// plugin.
		if (TempRunInfo.isSamsungTest) {
			return;
		}
		
		switch(activateType)
		{
			// Each demo start bumps the counter and persists it. With the threshold of 3, counts
			// go 1, 2, 3: on the third call isGameDemo turns false and sg_game_demo is written,
			// and because the test is >= every later call writes it again.
			case "sg_demo_time" :
				TempRunInfo.playDemoTime ++;
				PluginInterface.WriteSDCardFile(activateType, TempRunInfo.playDemoTime.ToString());
				if (TempRunInfo.playDemoTime >= MUST_ACTIVATE_GAME_TIME)
				{
					TempRunInfo.isGameDemo = false;
					PluginInterface.WriteSDCardFile ("sg_game_demo", "1");
				}
				break;
			// Marks activation in memory and persists a 1; any other key matches no case and does
			// nothing.
			case "sg_game_activate" :
				TempRunInfo.isGameActivate = true;
				PluginInterface.WriteSDCardFile (activateType, "1");
				break;
		}
		
	}
	
	// ------------------------ 保存激活文件 (结束) -----------------------------
	
	//弹出选项面板
	public static void CreateSelectePlayer()
	{
		// Unity's bool conversion makes this false for a missing or destroyed object, so the call
		// does nothing until a scene registers the panel.
		if(playerSelecteRole) 
		{
			NGUITools.SetActive(playerSelecteRole,true);
			// The player type is set to 1 and the open flag raised before OnclickUpdateHero is
			// invoked.
			playerSelecteRole.GetComponent<selecteHero>().updatePlayerType(1);
			TempRunInfo.isSelectPlayerOpen=true;
			playerSelecteRole.GetComponent<selecteHero>().OnclickUpdateHero();
		}
	}
	
	//弹出开启关卡面板
	public static void OpenAndriodScenePrompt(string sceneName)
	{
		// The panel is activated before OnCreatePrompt runs, so its component receives the scene
		// name while already active.
		NGUITools.SetActive(NotyeUnlockAndriod,true);
		NotyeUnlockAndriod.GetComponent<AndriodUnClockScene>().OnCreatePrompt(sceneName);
	}
	
	//关闭开启关卡面板
	public static void closeAndriodScenePrompt()
	{
		NGUITools.SetActive(NotyeUnlockAndriod,false);
	}
	
	//弹出登陆面板
	public static void OpenLoginMum()
	{
		if(loginMum)
		{
			NGUITools.SetActive(loginMum,true);
		}
	}
	
	//关闭登陆面板
	public static void CloseLoginMum()
	{
		if(loginMum)
		{
			NGUITools.SetActive(loginMum,false);
		}
	}
	
	//弹出开启角色信息面板
	public static void CreateLockUnlock(bool isTark)
	{
		NGUITools.SetActive(LockUnlock,true);
		// With isTark false the animation depends on the player's current scene: scene "4" plays
		// the second panel animation and any other scene id plays the first; isTark true plays the
		// DiaoChan variant, and playerName must be loaded.
		if(!isTark)
		{
			if(playerName.ScenseId!="4")
			{
				LockUnlock.GetComponent<setPromptPanel>().playOnePanelPor();
			}
			else
			{
				LockUnlock.GetComponent<setPromptPanel>().playTwoPanelPor();
			}
		}
		else
		{
			LockUnlock.GetComponent<setPromptPanel>().playDiaoChanPanelPor();
		}
	}
	
	/// <summary>
	/// Same effect as CreateLockUnlock(true).
	/// </summary>
	public static void CreateLockDiaoChanUnlock()
	{
		NGUITools.SetActive(LockUnlock,true);		
		LockUnlock.GetComponent<setPromptPanel>().playDiaoChanPanelPor();
	}
	
	//收缩开启角色信息提示面板
	public static void SentOneOutLockUnlock()
	{
		LockUnlock.GetComponent<setPromptPanel>().playOneOutPanel();
	}
	
	//关闭开启角色信息面板
	public static void CloseLockUnlock(bool isKing)
	{
		// The out animation starts in every case, but the object is hidden only when isKing is
		// true; with false it stays active.
		LockUnlock.GetComponent<setPromptPanel>().playTwoOutPanel();
		if(isKing)
		{
			NGUITools.SetActive(LockUnlock,false);
		}
	}
	
	//关闭开启角色信息面板
	public static void CloseDiaoChanUnlock()
	{
		// Unlike CloseLockUnlock, this hides the object right after starting its out animation.
		LockUnlock.GetComponent<setPromptPanel>().playDiaoChanPanelOut();
		NGUITools.SetActive(LockUnlock,false);
	}
	
	//显示或隐藏充值载入面板
	public static void RmbLaoding(bool setTrue)
	{
		if(RMBLaoding)
		{
			NGUITools.SetActive(RMBLaoding,setTrue);
		}
	}
	
	//弹出没有解锁的信息提示面板
	public static void CreateNotyetUnLock()
	{
		NGUITools.SetActive(NotyetUnlock,true);
		// Recording the prompt as the command target lets androidIsCallBackCommand forward
		// callback clicks to it while it is shown.
		TempRunInfo.CurrentCommanndObject=NotyetUnlock;
		Transform[] arr = TempRunInfo.isMainObject.GetComponentsInChildren<Transform>();
		foreach (Transform trans in arr)
		{
			trans.gameObject.SendMessage("OpenSunPanel",TempRunInfo.isMainObject,SendMessageOptions.DontRequireReceiver);
		}
	}
	//关闭未解锁提示面板
	public static void CloseNotyetUnLock()
	{
		// Mirrors CreateNotyetUnLock by broadcasting CloseSunPanel, but CurrentCommanndObject is
		// not cleared.
		NGUITools.SetActive(NotyetUnlock,false);
		Transform[] arr = TempRunInfo.isMainObject.GetComponentsInChildren<Transform>();
		foreach (Transform trans in arr)
		{
			trans.gameObject.SendMessage("CloseSunPanel",TempRunInfo.isMainObject,SendMessageOptions.DontRequireReceiver);
		}
	}
	//弹出面板
	//闯关boss
	public static void playEncounterBossImage()
	{
		if (EncounterBoss != null)
		{
			EncounterBoss.GetComponent<EncounterBossImage>().PlayerImage();
		}
	}
	
	
	//弹出载入界面信息
	public static void OpenLoadInfo()
	{
		NGUITools.SetActive(LoadInfoPar,true);
	}
	
	//设置进度条
	public static void setLaod(LoadPanel sanceLaod)
	{
		// Passing the instance already stored runs DestryLaod on it and then stores it again.
		if(laod!=null)
		{
			DestoryLoad();
		}
		laod=sanceLaod;
	}
	//销毁进度条
	public static void DestoryLoad()
	{
		// Once laod is null, repeated calls do nothing.
		if(laod!=null)
		{
			laod.DestryLaod();
			laod=null;
		}
	}
	
	#region 保存、读取玩家的操作记录
	   
		/// <summary>
		/// 功能： 保存玩家操作记录
		/// 参数：
		///		status = "0" 时 上传到服务器并删除本地文件的数据  status = "8" 时 退出游戏清空本地文件 （status = "0"与“8”都不将数据存入到本地文件中）
		/// 返回： 无
		/// </summary>
		public static void SaveUserActionFile( int status, string userAction, string strTime)
		{
		    // Status picks one of three outcomes: DELETE_FILE clears the in-memory log and deletes
		    // the file, POST_THE_SERVER does nothing in this method, and any other status appends
		    // one record.
		    bool isExitGame = false;
			if ((int)JalriTo.Board.SAVE_USER_ACTION_STATUS.DELETE_FILE == status)
			{
				isExitGame = true;
			}
			
			if ((int)JalriTo.Board.SAVE_USER_ACTION_STATUS.POST_THE_SERVER != status && isExitGame == false)
			{
				// When the file exists it is reloaded into SaveActionInfo first, so records held
				// only in memory are replaced by the file's contents before the new record is
				// appended and written back.
				if (File.Exists(SXMLTool.getApplicationDataPaths + "SaveUserAction.xml"))
				{
				    SaveActionInfo = SXMLTool.XmlToObject<RoleConfigSaveUserAction>("SaveUserAction.xml");
					
				    SaveAction saveActionInfo = new SaveAction();
				    // Every record gets index 1, so records differ only by list position, action
				    // text and time.
				    saveActionInfo.index = 1;
				    saveActionInfo.saveaction = userAction;
				    saveActionInfo.actionTime = strTime;
					SaveActionInfo.SaveUserAction.Add(saveActionInfo);
					
					SXMLTool.ObjectToXml(SaveActionInfo, "SaveUserAction.xml");
				}
				else
				{
				    // With no file a new one-record log is written, but SaveActionInfo itself is
				    // left as it was.
				    RoleConfigSaveUserAction Info = new RoleConfigSaveUserAction();
				    SaveAction saveActionInfo =  new SaveAction();
				    saveActionInfo.index = 1;
				    saveActionInfo.saveaction = userAction;
				    saveActionInfo.actionTime = strTime;
					Info.SaveUserAction.Add(saveActionInfo);
					
					SXMLTool.ObjectToXml(Info, "SaveUserAction.xml");
				}
			}
			else if (isExitGame && File.Exists(SXMLTool.getApplicationDataPaths + "SaveUserAction.xml") )
			{
				// Clearing before replacing also empties the old list for any code still holding a
				// reference to it.
				SaveActionInfo.SaveUserAction.Clear();
				SaveActionInfo.SaveUserAction = new List<SaveAction>();
				File.Delete(SXMLTool.getApplicationDataPaths + "SaveUserAction.xml");
			}
		}
	#endregion

	public static void CreateDatePanel()
	{
		// An open shop window takes priority over the pause panel; with both null nothing is
		// shown.
		if(pause !=null && OpenShopWindow == null)
		{
			pause.CreateWeiBoSenceError(errorWeibo);
		}else if(OpenShopWindow!=null){
			OpenShopWindow.CreateWeiBoSenceError(errorWeibo);
		}
	}
	
	//关闭载入界面信息
	public static void CloseLoadInfo()
	{
		// Uses the legacy active flag, so SetActive runs only when the panel is currently active
		// itself.
		if(LoadInfoPar && LoadInfoPar.active)
		{
			NGUITools.SetActive(LoadInfoPar,false);
		}
	}
	
	
	//将玩家的操作信息要保存起来或者发送服务器的时候不能切换场景
	public static void sendMainPanelSaveAction()
	{
		// Only a main object named TempRunState has its MainPanel asked to send; under any other
		// name the call does nothing.
		if(isMainObject.name == "TempRunState")
		{
			isMainObject.GetComponent<MainPanel>().sendSaveActionStr();
			
		}
	}
	
	
	//游戏开始初始化
	public static void LoadPlayerData()
	{
		
		// Must run after shopPorp has been assigned, because hero ownership is derived from it
		// below without a null check; each block either loads an XML file or creates and saves a
		// default one.
		if (File.Exists(SXMLTool.getApplicationDataPaths + "SaveUserAction.xml"))
		{
		    SaveActionInfo = SXMLTool.XmlToObject<RoleConfigSaveUserAction>("SaveUserAction.xml");
		}
		//角色名字
		if(File.Exists(SXMLTool.getApplicationDataPaths+"PlayerName.xml"))
		{
			RoleConfig role=SXMLTool.XmlToObject<RoleConfig>("PlayerName.xml");
			playerName=role.weapon;
			
			string isTwo = string.Empty;
			string isThree = string.Empty;
			
			// Scene unlock flags read through the plugin override the values in the XML, and a
			// null or empty read counts as "0".
			isTwo = PluginInterface.ReadSDCardFile("sg_unlock_two");
            isThree = PluginInterface.ReadSDCardFile("sg_unlock_Three");
            string isFour = PluginInterface.ReadSDCardFile("sg_unlock_Four");
			
			if(isTwo == null || string.Empty.Equals(isTwo)){
				isTwo = "0";
			}
			if(isThree == null || string.Empty.Equals(isThree)){
				isThree = "0";
			}
            if (isFour == null || string.Empty.Equals(isFour))
            {
                isFour = "0";
            }
			
			playerName.CheckpointTwo = isTwo;
			playerName.CheckpointThree = isThree;
            playerName.CheckpointFour = isFour;
			// Files without a NewbieGuide value get "0" and are rewritten at once, so the field is
			// present on the next load.
			if(playerName.NewbieGuide==null)
			{
				playerName.NewbieGuide="0";
				SXMLTool.ObjectToXml(new RoleConfig(){name="playerInfo",weapon=playerName},"PlayerName.xml");
			}
		}
		else
		{
		    // On first run the file gets a default Weapon with index 1 and the first checkpoint
		    // open, while playerName becomes a separate Weapon with the same values except index;
		    // later rewrites of PlayerName.xml serialize playerName.
		    RoleConfig role=new RoleConfig();
			role.name="playerInfo";
			Weapon weaon=new Weapon();
			weaon.index=1;
			weaon.Name="guanyu";
			weaon.ScenseId="1";
			weaon.NewbieGuide="0";
			weaon.CheckpointOne = "1";
			string isTwo = "0";
			string isThree = "0";
            string isFour = "0";
			
			isTwo = PluginInterface.ReadSDCardFile("sg_unlock_two");
            isThree = PluginInterface.ReadSDCardFile("sg_unlock_Three");
            isFour = PluginInterface.ReadSDCardFile("sg_unlock_Four");
			
			if(isTwo == null || string.Empty.Equals(isTwo)){
				isTwo = "0";
			}
			if(isThree == null || string.Empty.Equals(isThree)){
				isThree = "0";
			}
            if (isFour == null || string.Empty.Equals(isFour))
            {
                isFour = "0";
            }
			
			weaon.CheckpointTwo=isTwo;
			weaon.CheckpointThree=isThree;
            weaon.CheckpointFour = isFour;
			
			playerName=new Weapon();
			playerName.ScenseId="1";
			playerName.Name="guanyu";
			playerName.NewbieGuide="0";
			playerName.CheckpointOne="1";
			playerName.CheckpointTwo=isTwo;
			playerName.CheckpointThree=isThree;
            playerName.CheckpointFour = isFour;
			
			
			role.weapon=weaon;
			SXMLTool.ObjectToXml(role,"PlayerName.xml");
		}
		
		//商店购买储存角色
		if(File.Exists(SXMLTool.getApplicationDataPaths+"ShopBuyMony.xml"))
		{
			RoleConfig role=SXMLTool.XmlToObject<RoleConfig>("ShopBuyMony.xml");
			shopBuy=role.buy;
		}
		else
		{
			// A missing purchase file is created with one all-zero placeholder record, and shopBuy
			// shares that list.
			RoleConfig role=new RoleConfig();
			role.name="ShopBuy";
			ShopBuyMony buyMony=new ShopBuyMony();
			buyMony.index=1;
			buyMony.productIdentifier="0";
			buyMony.quantity="0";
			buyMony.transactionId="0";
			
			role.buy.Add(buyMony);
			SXMLTool.ObjectToXml(role,"ShopBuyMony.xml");
			shopBuy=role.buy;
		}
		
		
		//排名对象
		if(File.Exists(SXMLTool.getApplicationDataPaths+"ScoringSave.xml"))
		{
			RoleConfig role=SXMLTool.XmlToObject<RoleConfig>("ScoringSave.xml");
			scoring=role.Scoring;
			string gold = "0";
			
			// Gold read from the sg_gold plugin key replaces whatever GoldMass the XML holds, with
			// a null or empty read giving 0; UpdateGold keeps the two in step.
			gold = PluginInterface.ReadSDCardFile("sg_gold");
			
			if(gold == null || string.Empty.Equals (gold))
				gold = "0";
			 
			scoring.GoldMass = gold;			
		}
		else
		{
			// On first run a zeroed record for all four scenes plus the plugin gold is written,
			// then a second zeroed ScoringSave is built for memory, so scoring is a separate
			// object from the one written and only the written one gets index 1.
			RoleConfig role=new RoleConfig();
			role.name="playerNumber";
			ScoringSave save=new ScoringSave();
			save.index=1;
			save.onemass.MaxScoring="0";
			save.onemass.MaxKillerNumber="0";
			save.onemass.MaxKimiNumber="0";
			save.onemass.AllScoring="0";
			save.onemass.AllKillerNumber="0";
			save.onemass.AllKimiNumber="0";
			save.onemass.AllPlayNum = "0";
			
			save.twomass.MaxScoring="0";
			save.twomass.MaxKillerNumber="0";
			save.twomass.MaxKimiNumber="0";
			save.twomass.AllScoring="0";
			save.twomass.AllKillerNumber="0";
			save.twomass.AllKimiNumber="0";
			save.twomass.AllPlayNum = "0";
			
			save.threemass.MaxScoring="0";
			save.threemass.MaxKillerNumber="0";
			save.threemass.MaxKimiNumber="0";
			save.threemass.AllPlayNum = "0";
			save.threemass.AllScoring="0";
			save.threemass.AllKillerNumber="0";
			save.threemass.AllKimiNumber="0";
			save.fourmass.MaxScoring="0";
			save.fourmass.MaxKillerNumber="0";
			save.fourmass.MaxKimiNumber="0";
			save.fourmass.AllScoring="0";
			save.fourmass.AllKillerNumber="0";
			save.fourmass.AllKimiNumber="0";
			save.fourmass.AllPlayNum = "0";
			string gold = "0";
			
			gold = PluginInterface.ReadSDCardFile("sg_gold");
			
			if(gold == null || string.Empty.Equals (gold))
				gold = "0";
			
			save.GoldMass=gold;
			role.Scoring=save;
			SXMLTool.ObjectToXml(role,"ScoringSave.xml");
			
			scoring=new ScoringSave();
			scoring.onemass.MaxScoring="0";
			scoring.onemass.MaxKimiNumber="0";
			scoring.onemass.MaxKillerNumber="0";
			scoring.onemass.AllScoring="0";
			scoring.onemass.AllKimiNumber="0";
			scoring.onemass.AllKillerNumber="0";
			scoring.onemass.AllPlayNum ="0";
			
			scoring.twomass.MaxScoring="0";
			scoring.twomass.MaxKimiNumber="0";
			scoring.twomass.MaxKillerNumber="0";
			scoring.twomass.AllScoring="0";
			scoring.twomass.AllKimiNumber="0";
			scoring.twomass.AllKillerNumber="0";
			scoring.twomass.AllPlayNum ="0";
			
			
			scoring.threemass.MaxScoring="0";
			scoring.threemass.MaxKimiNumber="0";
			scoring.threemass.MaxKillerNumber="0";
			scoring.threemass.AllScoring="0";
			scoring.threemass.AllKimiNumber="0";
			scoring.threemass.AllKillerNumber="0";
			scoring.threemass.AllPlayNum ="0";
			
			scoring.fourmass.MaxScoring="0";
			scoring.fourmass.MaxKimiNumber="0";
			scoring.fourmass.MaxKillerNumber="0";
			scoring.fourmass.AllScoring="0";
			scoring.fourmass.AllKimiNumber="0";
			scoring.fourmass.AllKillerNumber="0";
			scoring.fourmass.AllPlayNum ="0";
			
			scoring.GoldMass=gold;
		}
		
		// Hero one is always owned. Shop role ids 8 to 15 map onto the other hero flags by a fixed
		// table: 8 heroThree, 9 heroTwo, 10 heroFour, 11 heroSix, 12 heroFive, 13 heroSeven, 14
		// heroEight, 15 heroNine. Any other id changes nothing. UpdateHeroClock repeats this
		// mapping, so change both together.
		hero=new HeroMessage();
		hero.index=1;
		hero.heroOne="1";
		for(int i=0;i<shopPorp.playRole.Count;i++)
		{
			ShopPlayRole role=shopPorp.playRole[i];
			switch(role.PlayId)
			{
			case "8":
				if(role.isBuy=="1")
				{
					hero.heroThree="1";
				}
				else
				{
					hero.heroThree="0";
				}
				break;
			case "9":
				if(role.isBuy=="1")
				{
					hero.heroTwo="1";
				}
				else
				{
					hero.heroTwo="0";
				}
				break;
			case "10":
				if(role.isBuy=="1")
				{
					hero.heroFour="1";
				}
				else
				{
					hero.heroFour="0";
				}	
				break;
			case "11":
				if(role.isBuy=="1")
				{
					hero.heroSix="1";
				}
				else
				{
					hero.heroSix="0";
				}	
			break;
			case "12":
				if(role.isBuy=="1")
				{
					hero.heroFive="1";
				}
				else
				{
					hero.heroFive="0";
				}	
			break;
			case "13":
				if(role.isBuy=="1")
				{
					hero.heroSeven="1";
				}
				else
				{
					hero.heroSeven="0";
				}	
				break;
			case "14":
				if(role.isBuy=="1")
				{
					hero.heroEight="1";
				}
				else
				{
					hero.heroEight="0";
				}	
				
				break;
			case "15":
				if(role.isBuy=="1")
				{
					hero.heroNine="1";
				}
				else
				{
					hero.heroNine="0";
				}	
				break;
			}
		}
		if(File.Exists(SXMLTool.getApplicationDataPaths+"Opreation.xml"))
		{
			RoleConfig opret=SXMLTool.XmlToObject<RoleConfig>("Opreation.xml");
			// Parsing uses invariant culture to match UpdateOpreation's writes; a malformed number
			// in the file throws FormatException and isIntit stays false.
			Sensitivity=float.Parse(opret.opret.Sensitivity, System.Globalization.CultureInfo.InvariantCulture);
			MusicVolume=float.Parse(opret.opret.MusicVolume, System.Globalization.CultureInfo.InvariantCulture);
			SoundVolume=float.Parse(opret.opret.SoundVolume, System.Globalization.CultureInfo.InvariantCulture);
			linshiSond=SoundVolume;
		}
		else
		{
			// Defaults used when no settings file exists: sensitivity 0.7, music 0.4 and sound
			// 0.7, written to the file immediately.
			RoleConfig opret=new RoleConfig();
			opret.name="Opreation";
			Opretion opretion=new Opretion();
			opretion.index=1;
			opretion.Sensitivity="0.7";
			opretion.MusicVolume="0.4";
			opretion.SoundVolume="0.7";
			Sensitivity=0.7f;
			MusicVolume=0.4f;
			SoundVolume=0.7f;
			linshiSond=0.7f;
			opret.opret=opretion;
			SXMLTool.ObjectToXml(opret,"Opreation.xml");
		}
		isIntit=true;
	}
	
	/// <summary>
	/// 将朋友打死,等级对比,是否超越
	/// </summary>
	/// <param name='dic'>
	/// Dic.
	/// </param>
	/// <param name='sceneId'>
	/// Scene identifier.
	/// </param>
	public static void UserFriendContrasts(Dictionary<long,FriendAttackInfo> dic,int sceneId,FriendAttackInfo myRank)
	{
		// Collects every friend whose ranking value is strictly lower than the player's. For
		// example, with myRank.ranking 5 and friends at 3 and 7, only the friend at 3 is added; a
		// tie is not added.
		foreach(KeyValuePair<long ,FriendAttackInfo> kvp in dic)
		{
	      FriendAttackInfo	info=new FriendAttackInfo();
			dic.TryGetValue(kvp.Key,out info);
			if(info.ranking<myRank.ranking)
			{
				FriendSurpassed.Add(info);
				isFriendSurpassed=true;
			}
		}
		// sceneId is zero-based, 0 to 3; any other value stores nothing beyond the surpass list.
		switch(sceneId)
		{
		case 0:
			playerUserInfoFirstScene=myRank;
		    // Clear empties the old dictionary object for any other holder of it, and the new
		    // dictionary is a copy of dic, so later changes to dic do not reach it.
		    FriendInfoFirstSceneList.Clear();
		    FriendInfoFirstSceneList=new Dictionary<long,FriendAttackInfo>(dic);
			break;
		case 1:
			playerUserInfoSecondScene=myRank;
			FriendInfoSecondSceneList.Clear();
			FriendInfoSecondSceneList=new Dictionary<long,FriendAttackInfo>(dic);
			break;
		case 2:
			playerUserInfoThirdScene=myRank;
			FriendInfoThirdSceneList.Clear();
			FriendInfoThirdSceneList=new Dictionary<long,FriendAttackInfo>(dic);
			break;
		case 3:
			playerUserInfoFourScene=myRank;
			FriendInfoFourSceneList.Clear();
			FriendInfoFourSceneList=new Dictionary<long,FriendAttackInfo>(dic);
			break;
		}
	}
	
	//更新角色场景
	public static void UpdatePlayNameScenseId (string str)
	{
		// The whole player record is rewritten with the same name tag LoadPlayerData reads, so
		// playerName must be loaded first.
		playerName.ScenseId=str;
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerInfo",weapon=playerName},"PlayerName.xml");	
	}
	
	public static void UnLockOnPausePanel()
	{
		pause.CloseSunPanel();
	}
	
	public static void LockOnPausePanel()
	{
		pause.OpenSunPanel();
	}
	
	//更新角色新手向导
	public static void UpdatePlayNewbieGuide (string str)
	{
		// Persists the whole record in the same way as UpdatePlayNameScenseId.
		playerName.NewbieGuide=str;
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerInfo",weapon=playerName},"PlayerName.xml");	
	}
	
	//更新英雄拥有情况
	public static void UpdateHeroClock()
	{
		// Rebuilds hero from scratch with the same id table as LoadPlayerData; call it after
		// playRole changes so the flags follow the shop table.
		hero=new HeroMessage();
		hero.index=1;
		hero.heroOne="1";
		for(int i=0;i<shopPorp.playRole.Count;i++)
		{
			ShopPlayRole role=shopPorp.playRole[i];
			switch(role.PlayId)
			{
			case "8":
				if(role.isBuy=="1")
				{
					hero.heroThree="1";
				}
				else
				{
					hero.heroThree="0";
				}
				break;
			case "9":
				if(role.isBuy=="1")
				{
					hero.heroTwo="1";
				}
				else
				{
					hero.heroTwo="0";
				}
				break;
			case "10":
				if(role.isBuy=="1")
				{
					hero.heroFour="1";
				}
				else
				{
					hero.heroFour="0";
				}	
				break;
			case "11":
				if(role.isBuy=="1")
				{
					hero.heroSix="1";
				}
				else
				{
					hero.heroSix="0";
				}	
			break;
			case "12":
				if(role.isBuy=="1")
				{
					hero.heroFive="1";
				}
				else
				{
					hero.heroFive="0";
				}	
			break;
			case "13":
				if(role.isBuy=="1")
				{
					hero.heroSeven="1";
				}
				else
				{
					hero.heroSeven="0";
				}	
				break;
			case "14":
				if(role.isBuy=="1")
				{
					hero.heroEight="1";
				}
				else
				{
					hero.heroEight="0";
				}	
				
				break;
			case "15":
				if(role.isBuy=="1")
				{
					hero.heroNine="1";
				}
				else
				{
					hero.heroNine="0";
				}	
				break;
			}
		}
	}
	
	//更新商店购买记录
	public static void UpdatePlayShopBuyMony (string strId,string daojuId,string jiage)
	{
		// Writes a new file holding only this purchase, replacing all earlier records; index is
		// not set and the in-memory shopBuy list is not changed.
		ShopBuyMony buy=new ShopBuyMony();
		buy.productIdentifier=daojuId;
		buy.quantity=jiage;
		buy.transactionId=strId;
		RoleConfig role=new RoleConfig();
		role.name="ShopBuy";
		role.buy.Add(buy);
		SXMLTool.ObjectToXml(role,"ShopBuyMony.xml");	
	}
	
	//打开微博确认信息
	public static void ClockWeiBoConfirmationPanel()
	{
		if(WeiBoConfirmationPanel)
		{
			WeiBoConfirmationPanel.GetComponent<weiboquerenPanel>().ClockWeiBo();
		}
	}
	
	//关闭微博确认信息
	public static void UnClockWeiBoConfirmationPanel()
	{
		if(WeiBoConfirmationPanel)
		{
			WeiBoConfirmationPanel.GetComponent<weiboquerenPanel>().UnClockWeiBo();	
		}
	}
	
	public static void cambistUpGold(int num)
    {
        // Goes through UpdateGold, so the file, the plugin key and the shop label all change; a
        // negative num subtracts.
        UpdateGold(int.Parse(scoring.GoldMass) + num);
    }
	
	//充值返回
	public static void ReceivRetrun(string BuyId,bool isSuccess)
	{
		// On success the product id picks a fixed amount: for example, a balance of 1000 plus the
		// 3000-coin product gives 4000. Unknown ids change nothing.
		if(isSuccess)
		{
			switch(BuyId)
			{
				case "com.prinoto.sanguo.coins3000":
					UpdateGold(int.Parse(scoring.GoldMass)+3000);
					break;
				case "com.prinoto.sanguo.coins6000":
					UpdateGold(int.Parse(scoring.GoldMass)+6000);
					break;
				case "com.prinoto.sanguo.coins20000":
					UpdateGold(int.Parse(scoring.GoldMass)+20000);
					break;
				case "com.prinoto.sanguo.coins60000":
					UpdateGold(int.Parse(scoring.GoldMass)+60000);
					break;
				case "com.prinoto.sanguo.coins150000":
					UpdateGold(int.Parse(scoring.GoldMass)+150000);
					break;
				// The share reward adds 200 through the same path.
				case "weiboShare":
					UpdateGold(int.Parse(scoring.GoldMass)+200);
					break;
			}
		}
		else
		{
			// On failure only the open shop window's camera mask is reset, to the same value
			// UpdateGold sets.
			if(OpenShopWindow!=null)
			{
				OpenShopWindow.MainCar.GetComponent<UICamera>().eventReceiverMask=256;
			}
		}
		
	}
	
	
	//更新角色菜单显示，可作变更信息
	public static void UpdateChangeHero(string str)
	{
		playerName.Name=str;
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerInfo",weapon=playerName},"PlayerName.xml");	
	}
	
	public static void gameActivate()
	{
		
			// The action string carries the network type reported by the plugin.
			string userActionStr = "sg_game_activate_" + PluginInterface.GetNetworkType();

			// With a signal, the action goes to WeiboBoard.SaveUserAction with saveUserAction as
			// its callback. Without one, it is logged locally with NO_NETWORK and the current
			// time, and the method returns before any payment starts.
			if(PluginInterface.GetNetSignal() != 0)
			{
				WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), userActionStr, (int)SAVE_USER_ACTION_STATUS.WAIT_TO_POST_THE_SERVER);
			}
			else
			{
				saveUserAction((int)SAVE_USER_ACTION_STATUS.NO_NETWORK, userActionStr, Util.currentTimeMillis().ToString());
				return;
			}


			// Starts the release-lock fee; SellSceneLock receives the result.
			PluginInterface.DoFee((int)PluginInterface.PLUGIN_FEE_ID.PLUGIN_FEE_ID_RELEASE_LOCK, 
			    new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK(SellSceneLock), null);
		
	}
	
	/// <summary>
	/// Fee callback for gameActivate: only a success result logs a second action and marks the game
	/// activated, and other results do nothing.
	/// </summary>
	public static void SellSceneLock (int type, int status, object callbackArg)
	{
	    // 付费成功
	    if(status == (int)PluginInterface.PLUGIN_RESULT_TYPE.PLUGIN_RESULT_SUCCESS)
	    {
	        
			// Logs the paid activation the same way gameActivate logs its request, either online
			// through WeiboBoard or offline into the local file.
			string userActionStrE = "sg_game_activate_e_" + PluginInterface.GetNetworkType();
			
			if(PluginInterface.GetNetSignal() != 0)
			{
				WeiboBoard.SaveUserAction (new SAVE_USER_ACTION_CALLBACK (saveUserAction), userActionStrE, (int)SAVE_USER_ACTION_STATUS.WAIT_TO_POST_THE_SERVER);
			}
			else
			{
				saveUserAction((int)SAVE_USER_ACTION_STATUS.NO_NETWORK, userActionStrE, Util.currentTimeMillis().ToString());
			}
	        
	        // 保存开启场景激活
			TempRunInfo.saveActivateFile("sg_game_activate");
	    }
	}
	
	/// <summary>
	/// Matches SAVE_USER_ACTION_CALLBACK so it can be handed to WeiboBoard, and forwards to
	/// SaveUserActionFile unchanged.
	/// </summary>
	public static void saveUserAction(int status, string userAction, string actionTime)
	{
	    SaveUserActionFile (status, userAction, actionTime);
	}
	
	//更新角色个人积分
	public static void UpdateScoring(int scenseId,string MaxKillNum,string MaxKimiNum,string MaxScor,string glod)
	{
		// scenseId is one-based, 1 to 4. The best score, Kimi count and kill count are replaced
		// only by a strictly larger value, while totals always add and the play count grows by
		// one. For example, with MaxScoring "500", AllScoring "1200" and a new score of "300", the
		// best stays 500 and the total becomes 1500. Any other scenseId changes only gold.
		switch(scenseId)
		{
		case 1:
			
			if(int.Parse(MaxScor)>int.Parse(scoring.onemass.MaxScoring))
			{
				scoring.onemass.MaxScoring=MaxScor;
			}
			if(int.Parse(MaxKimiNum)>int.Parse(scoring.onemass.MaxKimiNumber))
			{
				scoring.onemass.MaxKimiNumber=MaxKimiNum;
			}
			if(int.Parse(MaxKillNum)>int.Parse(scoring.onemass.MaxKillerNumber))
			{
				scoring.onemass.MaxKillerNumber=MaxKillNum;
			}
			scoring.onemass.AllKillerNumber=(int.Parse(scoring.onemass.AllKillerNumber)+int.Parse(MaxKillNum)).ToString();
			scoring.onemass.AllKimiNumber=(int.Parse(scoring.onemass.AllKimiNumber)+int.Parse(MaxKimiNum)).ToString();
			scoring.onemass.AllScoring=(int.Parse(scoring.onemass.AllScoring)+int.Parse(MaxScor)).ToString();
			scoring.onemass.AllPlayNum = (int.Parse(scoring.onemass.AllPlayNum)+1).ToString();
			
			break;
		case 2:
			
			if(int.Parse(MaxScor)>int.Parse(scoring.twomass.MaxScoring))
			{
				scoring.twomass.MaxScoring=MaxScor;
			}
			if(int.Parse(MaxKimiNum)>int.Parse(scoring.twomass.MaxKimiNumber))
			{
				scoring.twomass.MaxKimiNumber=MaxKimiNum;
			}
			if(int.Parse(MaxKillNum)>int.Parse(scoring.twomass.MaxKillerNumber))
			{
				scoring.twomass.MaxKillerNumber=MaxKillNum;
			}
			scoring.twomass.AllKillerNumber=(int.Parse(scoring.twomass.AllKillerNumber)+int.Parse(MaxKillNum)).ToString();
			scoring.twomass.AllKimiNumber=(int.Parse(scoring.twomass.AllKimiNumber)+int.Parse(MaxKimiNum)).ToString();
			scoring.twomass.AllScoring=(int.Parse(scoring.twomass.AllScoring)+int.Parse(MaxScor)).ToString();
			scoring.twomass.AllPlayNum = (int.Parse(scoring.twomass.AllPlayNum)+1).ToString();
			
			break;
		case 3:
			
			if(int.Parse(MaxScor)>int.Parse(scoring.threemass.MaxScoring))
			{
				scoring.threemass.MaxScoring=MaxScor;
			}
			if(int.Parse(MaxKimiNum)>int.Parse(scoring.threemass.MaxKimiNumber))
			{
				scoring.threemass.MaxKimiNumber=MaxKimiNum;
			}
			if(int.Parse(MaxKillNum)>int.Parse(scoring.threemass.MaxKillerNumber))
			{
				scoring.threemass.MaxKillerNumber=MaxKillNum;
			}
			scoring.threemass.AllKillerNumber=(int.Parse(scoring.threemass.AllKillerNumber)+int.Parse(MaxKillNum)).ToString();
			scoring.threemass.AllKimiNumber=(int.Parse(scoring.threemass.AllKimiNumber)+int.Parse(MaxKimiNum)).ToString();
			scoring.threemass.AllScoring=(int.Parse(scoring.threemass.AllScoring)+int.Parse(MaxScor)).ToString();
			scoring.threemass.AllPlayNum = (int.Parse(scoring.threemass.AllPlayNum)+1).ToString();
			
			break;
		case 4:
			
			
			if(int.Parse(MaxScor)>int.Parse(scoring.fourmass.MaxScoring))
			{
				scoring.fourmass.MaxScoring=MaxScor;
			}
			if(int.Parse(MaxKimiNum)>int.Parse(scoring.fourmass.MaxKimiNumber))
			{
				scoring.fourmass.MaxKimiNumber=MaxKimiNum;
			}
			if(int.Parse(MaxKillNum)>int.Parse(scoring.fourmass.MaxKillerNumber))
			{
				scoring.fourmass.MaxKillerNumber=MaxKillNum;
			}
			scoring.fourmass.AllKillerNumber=(int.Parse(scoring.fourmass.AllKillerNumber)+int.Parse(MaxKillNum)).ToString();
			scoring.fourmass.AllKimiNumber=(int.Parse(scoring.fourmass.AllKimiNumber)+int.Parse(MaxKimiNum)).ToString();
			scoring.fourmass.AllScoring=(int.Parse(scoring.fourmass.AllScoring)+int.Parse(MaxScor)).ToString();
			scoring.fourmass.AllPlayNum = (int.Parse(scoring.fourmass.AllPlayNum)+1).ToString();
			
			break;
		
		}
		// Adds the run's gold; UpdateGold then saves the scores file and the plugin key, and the
		// write below saves the same data again.
		int GoldCoun=int.Parse(scoring.GoldMass)+int.Parse(glod);
		string GoldStr=GoldCoun.ToString();
		scoring.GoldMass=GoldStr;
		UpdateGold(int.Parse(GoldStr));
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerNumber",Scoring=scoring},"ScoringSave.xml");
		
		
	}
	
	//更新成长表
	public static orderKey UpdateExpRow(int Scense,int ExpId)
	{
		// Returned unchanged when no row matches, so callers get an empty orderKey rather than
		// null.
		orderKey reachedRow=new orderKey();
		// Ids of 13 and up are looked up in the shared publicscene table whatever Scense is
		// passed; lower ids use the per-scene table for Scense 1 to 4.
		if(ExpId>=13)
		{
		for(int i=0;i<exp.publicscene.Count;i++)
		{
			orderKey row=exp.publicscene[i];
			if(int.Parse(row.expId)==ExpId)
			{
				// Only the first row with this id is marked reached and has its price added to
				// gold.
				exp.publicscene[i].isReach="1";
				scoring.GoldMass=(int.Parse(scoring.GoldMass)+int.Parse(exp.publicscene[i].price)).ToString();	
				reachedRow=row;
				// Rows 29 and 30 also notify the shop script, which must be assigned.
				if(ExpId==29 || ExpId==30)
				{
					shoppingScripte.IsSeeExpPark(row.name,row.type);
				}
				break;
			}
		}
		}
		else
		{
		switch(Scense)
		{
		case 1:
			for(int i=0;i<exp.onescene.Count;i++)
			{
				orderKey row=exp.onescene[i];
				if(int.Parse(row.expId)==ExpId)
				{
					exp.onescene[i].isReach="1";
					scoring.GoldMass=(int.Parse(scoring.GoldMass)+int.Parse(exp.onescene[i].price)).ToString();	
					reachedRow=row;
					break;
				}
			}
			break;
		case 2:
			for(int i=0;i<exp.twoscene.Count;i++)
			{
				orderKey row=exp.twoscene[i];
				if(int.Parse(row.expId)==ExpId)
				{
					exp.twoscene[i].isReach="1";
					scoring.GoldMass=(int.Parse(scoring.GoldMass)+int.Parse(exp.twoscene[i].price)).ToString();	
					reachedRow=row;
					break;
				}
			}
			break;
		case 3:
			for(int i=0;i<exp.threescene.Count;i++)
			{
				orderKey row=exp.threescene[i];
				if(int.Parse(row.expId)==ExpId)
				{
					exp.threescene[i].isReach="1";
					scoring.GoldMass=(int.Parse(scoring.GoldMass)+int.Parse(exp.threescene[i].price)).ToString();	
					reachedRow=row;
					break;
				}
			}
			break;
		case 4:
			for(int i=0;i<exp.fourscene.Count;i++)
			{
				orderKey row=exp.fourscene[i];
				if(int.Parse(row.expId)==ExpId)
				{
					exp.fourscene[i].isReach="1";
					scoring.GoldMass=(int.Parse(scoring.GoldMass)+int.Parse(exp.fourscene[i].price)).ToString();	
					reachedRow=row;
					break;
				}
			}
			break;
		}
		}
		
		// Gold here changes only scoring and ScoringSave.xml; the sg_gold plugin key and the shop
		// label follow only when UpdateGold next runs.
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerNumber",Scoring=scoring},"ScoringSave.xml");
		
		SXMLTool.ObjectToXml(exp,"Exploits.xml");
		return reachedRow;
	}
	//更新通关场景
	public static void UpdateExposurelock(int Scense)
	{
		// Scenes 2, 3 and 4 map to their checkpoint field, a plugin unlock key and shop role ids
		// 16, 17 and 18; LoadPlayerData reads the same keys back, so the plugin value wins over
		// the XML on the next start.
		int porpId=0;
		string s=string.Empty;
		switch(Scense)
		{
		case 2:
			playerName.CheckpointTwo="1";
			s="sg_unlock_two";
			porpId=16;
			break;
		case 3:
			playerName.CheckpointThree="1";
			s="sg_unlock_Three";
			porpId=17;
			break;
		case 4:
			playerName.CheckpointFour="1";
			s="sg_unlock_Four";
            porpId = 18;
			break;
		}
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerInfo",weapon=playerName},"PlayerName.xml");
		string s1="1";
		string s2=s;
		PluginInterface.WriteSDCardFile(s2,s1);
		// A price of 0 sends the role id into UpdateBuyPorpShop's 16-to-18 branch, which marks the
		// role bought without touching gold.
		UpdateBuyPorpShop(porpId,0);
	}
	
	//更新通设置
	public static void UpdateOpreation()
	{
		// Rebuilds the settings file from the three current values only.
		RoleConfig role=new RoleConfig();
		role.name="Opreation";
		Opretion opretion=new Opretion();
		opretion.index=1;
		opretion.Sensitivity=Sensitivity.ToString(System.Globalization.CultureInfo.InvariantCulture);
		opretion.MusicVolume=MusicVolume.ToString(System.Globalization.CultureInfo.InvariantCulture);
		opretion.SoundVolume=SoundVolume.ToString(System.Globalization.CultureInfo.InvariantCulture);
		role.opret=opretion;
		SXMLTool.ObjectToXml(role,"Opreation.xml");
	}
	
	//更新商店道具购买信息
	public static void UpdateBuyPorpShop(int id,int price)
	{
		// Ids up to 5 are upgrade items, 6 and 7 consumables, 8 to 15 heroes and 16 to 18
		// scene-unlock roles. Price is subtracted in the first three groups, and ids of 19 or more
		// only trigger the saves at the end.
		if(id<=5)
		{
			// isFirst and isSecond start true when experience rows 29 and 30 are already reached,
			// which blocks the awards below.
			bool isFirst=false;
			bool isSecond=false;
			for(int j=0;j<exp.publicscene.Count;j++)
			{
				orderKey gry=exp.publicscene[j];
				if(gry.expId=="29" && gry.isReach=="1")
				{
					isFirst=true;
				}
				else if(gry.expId=="30" && gry.isReach=="1")
				{
					isSecond=true;
				}
			}
			
			
			// Any other upgrade item still below level 1 keeps row 29 pending, and any item not at
			// level 5 keeps row 30 pending. For example, with items at levels 1, 1 and 0, buying
			// the level-0 item leaves no other item below 1, so row 29 is awarded.
			for(int i=0;i<shopPorp.porpUpLevelList.Count;i++)
			{
				ShopUpLevelItem upLevel=shopPorp.porpUpLevelList[i];
				if(upLevel.PorpId==id.ToString())
				{
					shopPorp.porpUpLevelList[i].PorpLevel=(int.Parse(shopPorp.porpUpLevelList[i].PorpLevel)+1).ToString();
					scoring.GoldMass=(int.Parse(scoring.GoldMass)-price).ToString();
					// For the bought item only the level-5 check applies.
					if(int.Parse(upLevel.PorpLevel)!=5)
					{
						isSecond=true;
					}
				}
				else
				{
					if(int.Parse(upLevel.PorpLevel)<1)
					{
						isFirst=true;
					}
					if(int.Parse(upLevel.PorpLevel)!=5)
					{
						isSecond=true;
					}
				}
			}
			// The scene argument 1 is ignored here because both ids are 13 or more.
			if(!isFirst)
			{
				UpdateExpRow(1,29);
			}
			if(!isSecond)
			{
				UpdateExpRow(1,30);
			}
		}
		else if(id<=7)
		{
			for(int i=0;i<shopPorp.usePorp.Count;i++)
			{
				ShopUsePorpItem use=shopPorp.usePorp[i];
				if(use.PorpId==id.ToString())
				{
					// Buying a consumable adds one to its count and marks it available.
					shopPorp.usePorp[i].isUseNull="1";
					shopPorp.usePorp[i].num=(int.Parse(shopPorp.usePorp[i].num)+1).ToString();
					scoring.GoldMass=(int.Parse(scoring.GoldMass)-price).ToString();
				}
			}
		}
		else if(id>7 && id<16)
		{
			for(int i=0;i<shopPorp.playRole.Count;i++)
			{
				ShopPlayRole role=shopPorp.playRole[i];
				if(role.PlayId==id.ToString())
				{
					shopPorp.playRole[i].isBuy="1";
					scoring.GoldMass=(int.Parse(scoring.GoldMass)-price).ToString();
					// Hero flags are rebuilt right after the role is marked bought.
					UpdateHeroClock();
				}
			}
		}
		else if(id>15 && id<19)
		{
			for(int i=0;i<shopPorp.playRole.Count;i++)
			{
				ShopPlayRole role=shopPorp.playRole[i];
				if(role.PlayId==id.ToString())
				{
					// Scene-unlock roles are granted without any gold change.
					shopPorp.playRole[i].isBuy="1";
				}
			}
		}
		// Scores are written, then UpdateGold writes them again together with the plugin key and
		// the shop label; the shop table is saved last.
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerNumber",Scoring=scoring},"ScoringSave.xml");
		UpdateGold(int.Parse(scoring.GoldMass));
		// The new object is discarded on the next line; shopPorp itself is what gets serialized.
		RoleConfigShopPorp porpd=new RoleConfigShopPorp();
		porpd=shopPorp;
		SXMLTool.ObjectToXml(porpd,"ShopPorp.xml");
	}
	
	/// <summary>
	/// 购买角色成功
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public static void RoleRelieveClock(int id)
	{
	    // Sets isPurch, a flag separate from the isBuy that UpdateBuyPorpShop sets, and touches
	    // neither gold nor hero flags.
	    for(int i=0;i<shopPorp.playRole.Count;i++)
	    {
	       	ShopPlayRole role=shopPorp.playRole[i];
			if(role.PlayId==id.ToString())
			{
				shopPorp.playRole[i].isPurch="1";
			}
    	}
		RoleConfigShopPorp porpd=new RoleConfigShopPorp();
		porpd=shopPorp;
		SXMLTool.ObjectToXml(porpd,"ShopPorp.xml");
	}

	public static void AddGameObjectList(GameObject obj)
	{
		// Duplicates are not checked, so an object added twice is toggled twice by
		// setWeiboFenXiang.
		outSetList.Add(obj);
	}
	
	public static void LockShopButton()
	{
		OpenShopWindow.LockThisButton();
	}
	
	public static void UnLockShopButton()
	{
		OpenShopWindow.UnLockThisButton();
	}
	
	
	/// <summary>
	/// 设置主菜单面板
	/// true  为打开无法处理事件
	/// </summary>
	/// <param name='isSee'>
	/// Is see.
	/// </param>
	public static void setObjectListSee(bool isSee)
	{
	
		// true broadcasts CloseSunPanel and false broadcasts OpenSunPanel to every active object
		// under the main object; the receivers decide what each message does.
		if(isSee)
		{
			Transform[] arr = TempRunInfo.isMainObject.GetComponentsInChildren<Transform>();
			foreach (Transform trans in arr)
			{
				trans.gameObject.SendMessage("CloseSunPanel",TempRunInfo.isMainObject,SendMessageOptions.DontRequireReceiver);
			}
			
		}
		else
		{
			Transform[] arr = TempRunInfo.isMainObject.GetComponentsInChildren<Transform>();
			foreach (Transform trans in arr)
			{
				trans.gameObject.SendMessage("OpenSunPanel",TempRunInfo.isMainObject,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	//开启微博分享面板
	public static void setWeiboFenXiang(bool isSee)
	{
		
		// Toggles each registered object directly instead of broadcasting.
		for(int i=0;i<outSetList.Count;i++)
		{
			NGUITools.SetActive(outSetList[i],isSee);
		}
	}
	
	
	//清理list
	public static void ClierObjectList()
	{
		// Clear also empties the old list for any holder of it before a fresh list replaces it.
		outSetList.Clear();
		outSetList=new List<GameObject>();
	}
	
		public static void AddShopGameObject(GameObject obj)
	{
		OpenRMBShopList.Add(obj);
	}
	
	public static void setShopListSee(bool isSee)
	{
		// With no shop objects registered, the call falls back to the main-panel broadcast of
		// setObjectListSee.
		if(OpenRMBShopList.Count<1)
		{
			setObjectListSee(isSee);
		}
		else
		{
			for(int i=0;i<OpenRMBShopList.Count;i++)
			{
				// Only the first registered object carrying shopWindowScripte is handled, because
				// the break stops the search. It is sent isCellBackShop, then unlocked when isSee
				// is true or locked when it is false.
				if(OpenRMBShopList[i].GetComponent("shopWindowScripte"))
				{
				    OpenRMBShopList[i].GetComponent<shopWindowScripte>().isCellBackShop();
					if(isSee)
					{
						OpenRMBShopList[i].GetComponent<shopWindowScripte>().isShopWindowUnLock();
					}
					else
					{
						OpenRMBShopList[i].GetComponent<shopWindowScripte>().isShopWindowLock();
					}
					break;
				}
			}
		}
	}
	
	public static void androidIsCallBackCommand()
	{
		// An update panel takes precedence over every other back target; otherwise the click is
		// broadcast through CurrentCommanndObject's hierarchy, or dropped when that is null.
		if(TempRunInfo.updateVersionPanel!=null)
		{
			updateVersionPanel.GetComponent<UpdateVersionScripte>().androidCallBackClick();
		}
		else 
		{
			if(CurrentCommanndObject==null)
			{
				return;
			}
			Transform[] arr = CurrentCommanndObject.GetComponentsInChildren<Transform>();
			
			foreach (Transform trans in arr)
			{
				trans.gameObject.SendMessage("androidCallBackClick",CurrentCommanndObject,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	
	public static void ClierShopObjectList()
	{
		OpenRMBShopList.Clear();
		OpenRMBShopList=new List<GameObject>();
	}
	//更新使用道具信息
	public static void UpdateUsePorp(int porpId)
	{
			// Decrements the consumable's count but never below 0, and marks the item unavailable
			// once it reaches 0. For example, "1" becomes "0" with isUseNull "0", while "0" stays
			// "0"; gold is not touched.
			for(int i=0;i<shopPorp.usePorp.Count;i++)
			{
				ShopUsePorpItem use=shopPorp.usePorp[i];
				if(use.PorpId==porpId.ToString())
				{
					if(int.Parse(shopPorp.usePorp[i].num)>0)
					{
					shopPorp.usePorp[i].num=(int.Parse(shopPorp.usePorp[i].num)-1).ToString();
					}
					if(int.Parse(shopPorp.usePorp[i].num)<=0)
					{
						shopPorp.usePorp[i].num="0";
						shopPorp.usePorp[i].isUseNull="0";
					}
				}
			}
		SXMLTool.ObjectToXml(shopPorp,"ShopPorp.xml");
	}
	
	
	//更新角色游戏币
	public static void UpdateGold(int GoldIn)
	{
		// Sets the balance outright rather than adding to it. It writes ScoringSave.xml and the
		// sg_gold plugin key, which LoadPlayerData treats as the source of gold on the next start,
		// then refreshes the open shop window's label and resets its camera mask.
		string strGoldNum=GoldIn.ToString();
		scoring.GoldMass=strGoldNum;
		SXMLTool.ObjectToXml(new RoleConfig(){name="playerNumber",Scoring=scoring},"ScoringSave.xml");
		string strVo=scoring.GoldMass;
		string strVoName="sg_gold";
		PluginInterface.WriteSDCardFile(strVoName, strVo);
		if(OpenShopWindow!=null)
		{
			OpenShopWindow.updateMonyLabel();
			OpenShopWindow.MainCar.GetComponent<UICamera>().eventReceiverMask=256;
		}
	}
}
