/*
 * Runs a pause panel for both useType modes: onClickPause fills the labels and digit sprites and
 * sets isSeeTrue, and Update slides the panel down 70 units per frame, or back up once isSeeTrue
 * is cleared. When the slide-down ends, useType 1 freezes time. useType 2 instead runs timed steps
 * for unlock popups, a tip box and a friend-score check before CloseSunPanel re-enables input.
 * OpenSunPanel and CloseSunPanel share camer1's event mask through camerVilue1, which ShowPause or
 * Start must capture first. isPlayPanelDown blocks the restart and shop handlers until this
 * settles; other handlers restart, leave for scene 0, or route purchase and activation through
 * PluginInterface.
 */
using System.Collections;
using System.Timers;
using System;
using UnityEngine;
using JalriTo.Board; 

public class onPausePanelScripte : MonoBehaviour { 
	/// <summary>
	/// 1为单机的,
	/// 2为微博的
	/// </summary>
    public int useType = 1;
	// 是否显示暂停面板
	public GameObject pauseBgColor;
	/// <summary>
	/// Update moves this panel along y between its open position at the origin and its parked
	/// position y = 1019; while it is null, both slide animations are skipped.
	/// </summary>
	public GameObject pausePanel;
 
   
    public UILabel ScoringLabel;
    public UILabel KillerLabel;
    public UILabel KimiLabel;
    public UILabel GoldLabel;
    public UILabel stutsTitle;
    public UILabel stutsOne;

    // 左上角的面板组件
    public GameObject blaodUi;
    public GameObject scoriUi;
    public GameObject pauseUi;
    //转动信息
	public GameObject createPassPanel;
    public GameObject passPanelBg;

    //新手提示框
    public GameObject PeperNewSee;
    public GameObject pressBg;
    // 是否正在运行pause面板
    public bool isSeeTrue;

    /// <summary>
    /// Set in Start from TempRunInfo.scoring.GoldMass; onClickPause takes its money text as a
    /// parameter instead of reading this field.
    /// </summary>
    public string gold = "0";
    /// <summary>
    /// killNum, scorin and kimi hold the whole-number text that onClickPause writes to the three
    /// labels.
    /// </summary>
    private string killNum = "0";
    private string scorin = "0";
    private string kimi = "0";


    // 分数金币数值
    public UISprite RunNum0;
    public UISprite RunNum1;
    public UISprite RunNum2;
    public UISprite RunNum3;
    public UISprite RunNum4;
    public UISprite RunNum5;
    public UISprite RunNum6;
    public UISprite RunNum7;
    public UISprite RunNum8;
    public UISprite RunNum9;

	/// <summary>
	/// Gets one single-character string per character of the money text in onClickPause;
	/// changeRunKillNum reads it from the end and then empties it, so each pause starts from an
	/// empty list.
	/// </summary>
	public ArrayList RunNumList = new ArrayList();

    //游戏暂停的计时
    float timestater;

    /// <summary>
    /// Component on the scene object named prefab_TempleRun, found in Start; the unlock flags,
    /// scene id, player distance, end-of-run and restart calls used here all go through it.
    /// </summary>
    csTempleRun cs;
    //游戏布景
    public GameObject camer1;
    //游戏层级
    int camerVilue1;
    
    
    //通关按钮
    DigitalCreateDigital digital;

    // 声音布景
    float infoValue;

    //无尽模式判断新手指引的
    float newPressTime; 
    //已经获得的金币
    int monyNum;
    //是否播放新手提示难度
    bool isNewPanelTime;
    // 是否是死掉后调用的面板
    bool isDeadPlay;

    int cellBackMony;

    //默认位置0的坐标
    Vector3 posRun0;
    /// <summary>
    /// Start stores each digit sprite's layout position in these fields. changeRunKillNum shifts
    /// the sprites right cumulatively, so the slide-up handler in Update puts them back from these
    /// values.
    /// </summary>
    Vector3 posRun1;
    /// <summary>
    /// Its AndroidSellPorpNmb component is refreshed each time the useType 2 slide-down ends and
    /// whenever CloseSunPanel shows the operation buttons.
    /// </summary>
    public UISprite canSellnmb;
    Vector3 posRun2;
    Vector3 posRun3;
    Vector3 posRun4;
    Vector3 posRun5;
    Vector3 posRun6;
    Vector3 posRun7;
    Vector3 posRun8;
    Vector3 posRun9;
    //转入jicheng
    public UISprite monyImg;


    GameObject prefab;
    /// <summary>
    /// OpenSunPanel hides button1, button2 and button4 and CloseSunPanel shows them again, skipping
    /// button4 when PluginInterface.GetNetworkType() returns 0; button3 is only ever hidden in this
    /// script.
    /// </summary>
    public GameObject button1, button2,button3,button4;
    
    /// <summary>
    /// Set when the useType 2 slide-down ends with an unlock pending; Update then waits 0.5 s of
    /// scaled time, opens the unlock popup and clears it.
    /// </summary>
    bool isSaveLockTime;
    float ShowLockUnlockTime;

    /// <summary>
    /// Set at the end of the slide-down to request AttackFriendCellBack, and cleared again at the
    /// end of that same Update, so it only steers decisions made in that frame.
    /// </summary>
    bool isCareatAttack;

    /// <summary>
    /// Step counter for CloseLockUnlockPass; it starts at 1 and goes back to 1 once the last popup
    /// of the current sequence is closed.
    /// </summary>
    int saveNum=1;
    /// <summary>
    /// True while the pause panel is still sliding down or an unlock popup is pending;
    /// PassReTayPlay and both shop handlers do nothing while it is set.
    /// </summary>
    bool isPlayPanelDown;

	GameObject TongJiPanel;
    GameObject tongjiViwe;
	// Use this for initialization
	void Start () {
		// This is the same layer that the slide-up handler restores; onClickPause switches the
		// background to layer 0 while the panel is open.
		pauseBgColor.layer = 13;
        // Both this lookup and the next need an object named prefab_TempleRun in the scene;
        // GameObject.Find returns null when there is none, and the component access then throws.
        cs = (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
        //预设游戏场景（性能优化）
        prefab = GameObject.Find("prefab_TempleRun"); 
      
        // All ten digit sprites start transparent, and their current local positions are saved as
        // the base layout that changeRunKillNum shifts from.
        RunNum0.spriteName = "c0";
        RunNum0.alpha = 0f;
        posRun0 = RunNum0.transform.localPosition;

        RunNum1.alpha = 0f;
        posRun1 = RunNum1.transform.localPosition;

        RunNum2.alpha = 0f;
        posRun2 = RunNum2.transform.localPosition;

        RunNum3.alpha = 0f;
        posRun3 = RunNum3.transform.localPosition;

        RunNum4.alpha = 0f;
        posRun4 = RunNum4.transform.localPosition;

        RunNum5.alpha = 0f;
        posRun5 = RunNum5.transform.localPosition;

        RunNum6.alpha = 0f;
        posRun6 = RunNum6.transform.localPosition;

        RunNum7.alpha = 0f;
        posRun7 = RunNum7.transform.localPosition;

        RunNum8.alpha = 0f;
        posRun8 = RunNum8.transform.localPosition;

        RunNum9.alpha = 0f;
        posRun9 = RunNum9.transform.localPosition;

        // useType 1 needs the DigitalCreateDigital component on createDigital because
        // onClickCellBack calls it. Only the other mode registers itself in TempRunInfo.pause and
        // saves camer1's mask here; useType 1 does both in ShowPause once the slide-down ends.
        if (useType == 1)
        { // 有关卡奖励的
            //无尽模式
			
			NGUITools.SetActive(createPassPanel,false);
            digital = (DigitalCreateDigital)GameObject.Find("createDigital").GetComponent(typeof(DigitalCreateDigital));  
            
		}
        else
        {   
			// 無盡模式下取消掉摇奖机
		     NGUITools.SetActive(button3, false);
            // button4 stays hidden when the plugin reports network type 0, which matches the early
            // returns in OpenSunPanel and CloseSunPanel.
            if (PluginInterface.GetNetworkType() == 0)
            {
                NGUITools.SetActive(button4, false);
            }
            TempRunInfo.pause = this;
            camerVilue1 = camer1.GetComponent<UICamera>().eventReceiverMask.value;
             
        }

        //添加游戏金币
        gold = TempRunInfo.scoring.GoldMass;
    }
	//关闭游戏获得奖励
   public void CloseButton3()
    {
        NGUITools.SetActive(button3, false);
    }
	//打开游戏获得奖励
    public void ShowPause()
    {
        // Must run before OpenSunPanel. It copies camer1's current mask into camerVilue1, and if
        // OpenSunPanel had already set the mask to 0, CloseSunPanel would later restore 0.
        TempRunInfo.pause = this;
        camerVilue1 = camer1.GetComponent<UICamera>().eventReceiverMask.value; 
    }
	
	// Update is called once per frame
	void Update () {
        // 显示暂停界面后的动画执行
        if (isSeeTrue)
        {
            // Slide-down: each frame moves the panel 70 units down with no delta time, so it also
            // moves at timeScale 0, and the HUD panels stay hidden while it moves. From y = 1019
            // it takes 14 frames: after the 14th step y is 39, 39 - 70 < 0, and it snaps to the
            // origin.
            if (pausePanel != null && pausePanel.transform.localPosition != Vector3.zero)
            {
                isPlayPanelDown = true;
                NGUITools.SetActive(blaodUi, false);
                NGUITools.SetActive(scoriUi, false);
                NGUITools.SetActive(pauseUi, false); 
                float position = pausePanel.transform.localPosition.y-70;  
                pausePanel.transform.localPosition = new Vector3(0, position, 0); 
                timestater += Time.deltaTime;
                // 屏幕拉下的动画
                if (pausePanel.transform.localPosition.y - 70 < 0)
                {  
                    //动画完成的时候该执行的 
                    pausePanel.transform.localPosition = Vector3.zero;
			        // This block runs once per opening, because at the origin the outer check
			        // stops any further steps; ShowPause and OpenSunPanel then run in that order.
			        TempRunInfo.CurrentCommanndObject = gameObject; 
                    ShowPause();
                    OpenSunPanel();
                    timestater = 0;
                    // useType 1 ends the run through cs.createChangePlayEnd, shows the buttons
                    // again at once and freezes game time; Update keeps being called at timeScale
                    // 0.
                    if (useType == 1)
                    { // 单机模式下的游戏
                        cs.createChangePlayEnd();
                        CloseSunPanel();
                        isPlayPanelDown = false;
                        Time.timeScale = 0;
                    }
                    else
                    {
                        // useType 2 registers the buttons with TempRunInfo and keeps them hidden
                        // until a branch below, or CloseLockUnlockPass through
                        // AttackFriendCellBack, calls CloseSunPanel.
                        TempRunInfo.AddGameObjectList(button1);
                        TempRunInfo.AddGameObjectList(button2);
                        canSellnmb.GetComponent<AndroidSellPorpNmb>().RefreshAndroidGameSellNmb();
                        TempRunInfo.AddGameObjectList(button4);
                    }

                    
                    // The tip timer, the unlock wait and the friend-score request below are only
                    // started in useType 2.
                    if (cs.isPlayNewPeper && useType==2)
                    {
                        isNewPanelTime = true;
                    }

                    if (cs.isLockUnlock && useType == 2)
                    {
                        isSaveLockTime = true;
                    }
                    if (cs.isDiaoChanUnlock && useType == 2 && !isSaveLockTime)
                    {
                        isSaveLockTime = true;
                    }

                    // The friend-score check is only requested when no unlock popup is pending.
                    if (!isSaveLockTime && !isCareatAttack && useType == 2)
                    {
                        isCareatAttack = true; 
                    }

                    // A game that is not activated drops the pending unlock wait, so no popup is
                    // opened for it.
                    if (!TempRunInfo.isGameActivate) {
                        isSaveLockTime = false;
                    }
                    
					//游戏中的 摇奖 二次元开启
                    if (!isSaveLockTime || !isCareatAttack) 
                    {
                        //解锁没有打开，但是可以进行攻击
                        if (!isSaveLockTime && isCareatAttack)
                        {
                            AttackFriendCellBack();
                        }
                        else if (!isCareatAttack && !isSaveLockTime)
                        {
                            CloseSunPanel(); 
                        }
                    }

                }
            }
        }

        // Counts scaled time, so it only advances while Time.timeScale is above 0. After 0.5 s it
        // opens the unlock popup, passing false when cs.isLockUnlock is set and true otherwise,
        // and clears isPlayPanelDown.
        if (isSaveLockTime)
        {
			//如果 解锁的 page打开之后 开始倒计时
            ShowLockUnlockTime += Time.deltaTime;
            if (ShowLockUnlockTime >= 0.5f)
            {
                if (cs.isLockUnlock)
                {
                    TempRunInfo.CreateLockUnlock(false);
                }
                else {
                    TempRunInfo.CreateLockUnlock(true);
                }
                isSaveLockTime = false;
                ShowLockUnlockTime = 0;
                isPlayPanelDown = false;
            }
        }else if (!isSeeTrue || pausePanel == null || pausePanel.transform.localPosition == Vector3.zero) {  
            isPlayPanelDown = false; 
        }

        // 去掉暂停界面的动画
        if (!isSeeTrue)
        {
            // Slide-up mirrors the slide-down with +70 per frame until the next step would pass
            // 1019. From the origin this takes 14 frames (980 + 70 > 1019); the panel is then
            // parked at exactly 1019, so this check stops.
            if (pausePanel != null&&pausePanel.transform.localPosition != new Vector3(0, 1019, 0)) {
                float position = pausePanel.transform.localPosition.y+70;
                pausePanel.transform.localPosition = new Vector3(0, position, 0);
                timestater += Time.deltaTime;
                if (pausePanel.transform.localPosition.y+70  > 1019) {
                    // In useType 1, command focus goes back to the game prefab.
                    if (useType == 1) {
                        TempRunInfo.CurrentCommanndObject = prefab;
                    } 
                    pausePanel.transform.localPosition = new Vector3(0, 1019, 0);
                    timestater = 0;
                    // The background layer and the digit sprites are reset here, because
                    // changeRunKillNum's right shifts would otherwise add up over the next
                    // onClickPause.
                    pauseBgColor.layer = 13;

                    RunNum0.spriteName = "c0";
                    RunNum0.alpha = 0f;
                    RunNum0.transform.localPosition = posRun0;

                    RunNum1.alpha = 0f;
                    RunNum1.transform.localPosition = posRun1;

                    RunNum2.alpha = 0f;
                    RunNum2.transform.localPosition = posRun2;

                    RunNum3.alpha = 0f;
                    RunNum3.transform.localPosition = posRun3;

                    RunNum4.alpha = 0f;
                    RunNum4.transform.localPosition = posRun4;

                    RunNum5.alpha = 0f;
                    RunNum5.transform.localPosition = posRun5;

                    RunNum6.alpha = 0f;
                    RunNum6.transform.localPosition = posRun6;

                    RunNum7.alpha = 0f;
                    RunNum7.transform.localPosition = posRun7;

                    RunNum8.alpha = 0f;
                    RunNum8.transform.localPosition = posRun8;

                    RunNum9.alpha = 0f;
                    RunNum9.transform.localPosition = posRun9;
                    
                    
                }
            }

        }

        //显示提示难度的信息
        if (isNewPanelTime)
        {
            // Tip timer: it counts 2 s of scaled time, then shows PeperNewSee and plays yinzhang
            // on trs[1]. GetComponentsInChildren includes the root's own Transform at index 0, so
            // index 1 is the first transform below it.
            newPressTime += Time.deltaTime;
            if (newPressTime >= 2)
            {
                isNewPanelTime = false;
                NGUITools.SetActive(PeperNewSee, true);
                Transform[] trs = PeperNewSee.GetComponentsInChildren<Transform>();
                trs[1].animation.Play("yinzhang");
                trs[1].animation.wrapMode = WrapMode.Default;
                newPressTime = 0;
                isCareatAttack = false;
            }
        } 

        if (isCareatAttack) {
            isCareatAttack = false;
        }
	  
    }
      
    

    // android 点击了 返回按键
    public void androidCallBackClick() {
        // In useType 1 the back key resumes play; in useType 2 it leaves for scene 0.
        if (useType == 1)
        {
            onClickCellBack();
        }
        else {
            onClickReturnWindow();
        }  
    }  
     
    /// <summary>
    /// Called once per popup close; saveNum tracks which popup of the sequence is showing. Example
    /// with only cs.isLockUnlock and ScenesId 2: the first call sends SentOneOutLockUnlock and sets
    /// saveNum to 2, and the second calls CloseLockUnlock(true) and resets it to 1. Both calls run
    /// AttackFriendCellBack. In scene 4 the first step is skipped and the close happens straight
    /// away.
    /// </summary>
    public void CloseLockUnlockPass()
    {
        //只出来了剑和将
        if (cs.isLockUnlock && !cs.isDiaoChanUnlock)
        {
            if (saveNum == 1 && cs.ScenesId!=4)
            {
                TempRunInfo.SentOneOutLockUnlock();
                AttackFriendCellBack();
                saveNum++; 
            } 
            else {
                TempRunInfo.CloseLockUnlock(true);  
                AttackFriendCellBack();
                saveNum = 1;
            } 
        }
            //出来了剑出来了将出来了貂蝉
        else if (cs.isLockUnlock && cs.isDiaoChanUnlock)
        { 
            // With both flags set, three calls walk saveNum through 1, 2 and 3:
            // SentOneOutLockUnlock, then CloseLockUnlock(false), then CloseDiaoChanUnlock with
            // AttackFriendCellBack and a reset to 1.
            if (saveNum == 1 && cs.ScenesId != 4)
            {
                TempRunInfo.SentOneOutLockUnlock();
                saveNum++;
            }
            else if (saveNum == 2)
            {
                TempRunInfo.CloseLockUnlock(false); 
                saveNum++;
            } 
            else if (saveNum == 3) {
                TempRunInfo.CloseDiaoChanUnlock();
                AttackFriendCellBack();
                saveNum = 1;
            }
        }
            //只出来了貂蝉
        else if (!cs.isLockUnlock && cs.isDiaoChanUnlock)
        {
            // Only the cs.isDiaoChanUnlock popup was shown, so one call closes it and saveNum is
            // left as it is.
            TempRunInfo.CloseDiaoChanUnlock();
            AttackFriendCellBack();
        }
    }
     
    //打开 操作按钮
    public void OpenSunPanel()
    {
        // An event mask of 0 means camer1 delivers touch events to no layer, so nothing it covers
        // reacts while the panel is busy; CloseSunPanel puts back camerVilue1.
        camer1.GetComponent<UICamera>().eventReceiverMask.value = 0;
       
        // When button1 is null the buttons are left untouched, but the mask above is still
        // cleared.
        if (button1 != null)
        {
            NGUITools.SetActive(button1, false);
            NGUITools.SetActive(button2, false);
            if (PluginInterface.GetNetworkType() == 0)
            {
                return;
            }
            NGUITools.SetActive(button4, false);
        }
    }

    //关闭操作按钮
    public void CloseSunPanel() {  
        // Restores the mask captured by ShowPause or Start. Inside the button1 check it also
        // refreshes the item count on canSellnmb and makes this panel the current command object.
        camer1.GetComponent<UICamera>().eventReceiverMask.value = camerVilue1;
        if (button1 != null)
        {
            NGUITools.SetActive(button1, true);
            NGUITools.SetActive(button2, true);
            canSellnmb.GetComponent<AndroidSellPorpNmb>().RefreshAndroidGameSellNmb();
            //刷新一下道具的更新数量
            TempRunInfo.CurrentCommanndObject = gameObject;
            if (PluginInterface.GetNetworkType() == 0)
            {
                return;
            }
            NGUITools.SetActive(button4, true);
        }
    }

    //微博打开错误面板
    public void CreateWeiBoSenceError(GameObject ContErrorPanel) {
        // Spawns the given error panel prefab at the origin and calls onCreate on its
        // CloseThisErrorLinkPanel, so the prefab must carry that component.
        GameObject d = (GameObject)Instantiate(ContErrorPanel, Vector3.zero, Quaternion.identity);
        d.GetComponent<CloseThisErrorLinkPanel>().onCreate();
    }

    /// <summary>
    /// 打开游戏暂停面板
    /// </summary>
    public void onClickPause(float kill ,float scorins,float kimis,string maney)
    {

        // Each float is printed with the invariant culture, so the decimal separator is a period,
        // and then cut at it. For example, 123.75 gives "123.75" and then "123", so the labels
        // show whole numbers without rounding.
        killNum = kill.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0];
        scorin = scorins.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0];
        kimi = kimis.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0];

		// Characters are appended to whatever RunNumList already holds. changeRunKillNum gives
		// sprites to at most ten entries, which are the last ten characters because it reads from
		// the end.
		for (int i=0;i<maney.Length;i++) {
			RunNumList.Add(maney.Substring(i,1));
		}
        
		changeRunKillNum();

        //显示暂停的积分标签
        KimiLabel.text = kimi;
        KillerLabel.text = killNum;
        ScoringLabel.text = scorin;
        //进行 暂停界面滑下的动画
        isSeeTrue = true;
        pauseBgColor.layer = 0; // 背景启用

        //单机模式下的时候
        if (useType == 1) { 
            

            // useType 1 mutes sound while paused and keeps the old volume in infoValue for
            // CellSoundVolume. It also shows the Condition text of cs.expInfo[0], which therefore
            // needs at least one entry.
            infoValue = TempRunInfo.SoundVolume;
            TempRunInfo.SoundVolume = 0;
            orderKey ok = cs.expInfo[0];

            stutsOne.text = ok.Condition;

            // 微博下面的暂停面板
        }
        else {
            // useType 2 hides the tip box when the slide starts; the tip timer in Update shows it
            // again once the slide is done if cs.isPlayNewPeper is set.
            NGUITools.SetActive(PeperNewSee, false);
        }
    }
    /// <summary>
    /// 关闭游戏暂停面板
    /// </summary>
    public void onClickCellBack()
    {
        // Clearing isSeeTrue starts the slide-up in Update, and time resumes at once. digital is
        // only found in Start for useType 1, the mode that androidCallBackClick sends here.
        isSeeTrue = false;
        NGUITools.SetActive(blaodUi, true);
        NGUITools.SetActive(scoriUi, true);
        NGUITools.SetActive(pauseUi, true);
        Time.timeScale = 1; 
        
         
        digital.CreateStatTime();
    }
    
    // 更改游戏暂停时声音大小
    public void CellSoundVolume() {
        // infoValue holds 0 until onClickPause has stored a volume in useType 1.
        TempRunInfo.SoundVolume = infoValue;
    }
    /// <summary>
    /// 添加游戏返回
    /// </summary>
    public void onClickReturnWindow()
    {
        // Both modes clear the friend names, the pause registration and the challenge flags before
        // loading scene 0 asynchronously; the branches differ only in what they restore on screen.
        cs.isPlayingGame = false;//结束游戏
        TempRunInfo.OpenLoadInfo();
        TempRunInfo.pause = null;

        if (ScoreEndWeiBo.instance != null) {
            ScoreEndWeiBo.instance.friendName1 = string.Empty;
            ScoreEndWeiBo.instance.friendName2 = string.Empty;
        }



        if (useType == 1)
        {
            TempRunInfo.CurrentCommanndObject = createPassPanel;
            NGUITools.SetActive(createPassPanel, false);
            passPanelBg.layer = 13; 
            
            // useType 1 froze time when the slide-down finished, so timeScale is set back to 1
            // here; the useType 2 branch leaves it as it is.
            Time.timeScale = 1;
            TempRunInfo.ClierObjectList();

            TempRunInfo.isCellBackCheckPoint = true;
            //返回的时候将 去微博分享设置false
            TempRunInfo.DideWeiBoFaSong = false;
            TempRunInfo.isChallengeFriend = false;
            Application.LoadLevelAsync(0); 
        }
        else 
        {
            NGUITools.SetActive(blaodUi, true);
            NGUITools.SetActive(scoriUi, true);
            NGUITools.SetActive(pauseUi, true);
            TempRunInfo.ClierObjectList();
            TempRunInfo.isCellBackCheckPoint = true;
            //返回的时候将 去微博分享设置false
            TempRunInfo.DideWeiBoFaSong= false;
            TempRunInfo.isChallengeFriend = false;
            
            Application.LoadLevelAsync(0);

        }
        
    }

    /// <summary>
    /// 隐藏一个下面的label
    /// </summary>
    public void onHide() { 
        // clickwindow and reTayPlay call this to hide both status labels while createPassPanel is
        // open; onClickReturn and PassReTayPlay set them back to alpha 1.
        stutsTitle.alpha = 0;
        stutsOne.alpha = 0;
    }
    /// <summary>
    /// 添加游戏奖励
    /// </summary>
    public void onClickReturn()
    { 
        // Undoes clickwindow and reTayPlay: it hides createPassPanel, puts its background back on
        // layer 13, returns command focus here and shows the status labels.
        NGUITools.SetActive(createPassPanel, false);
        TempRunInfo.CurrentCommanndObject = gameObject;
        passPanelBg.layer = 13;
        stutsTitle.alpha = 1;
        stutsOne.alpha = 1;
    }
     
    /// <summary>
    /// 添加面板弹出 次数面板
    /// </summary>
    public void clickwindow()
    {
        // Opens createPassPanel with panelType 1; reTayPlay opens the same panel with panelType 2.
        // panelType is assigned before showText is called.
        passPanelBg.layer = 0;
        TempRunInfo.CurrentCommanndObject = createPassPanel;
        NGUITools.SetActive(createPassPanel, true);
        createPassPanel.GetComponent<PassCloseId>().panelType = 1;
        onHide();
        createPassPanel.GetComponent<PassCloseId>().showText();
    }
    /// <summary>
    /// 重试按钮
    /// </summary>
    public void reTayPlay() {
        // recell 没有激活先 激活 markets 先激活
        if (TempRunInfo.isGameActivate||TempRunInfo.isGameDemo) {
            // An activated or demo game goes straight to createPassPanel with panelType 2.
            passPanelBg.layer = 0;
            TempRunInfo.CurrentCommanndObject = createPassPanel;
            NGUITools.SetActive(createPassPanel, true);
            createPassPanel.GetComponent<PassCloseId>().panelType = 2;
            onHide();
            createPassPanel.GetComponent<PassCloseId>().showText();
        }
        else
        {
            //additional 没有sd卡先去显示 没有sd卡的窗口 sdcard
            if (TempRunInfo.isSamsungTest)
            {
                // The checks run in a fixed order: TempRunInfo.isSamsungTest, then a network type
                // equal to TempRunInfo.MODO_NOT_RAMCARD, then type 0, which calls gameActivate,
                // and otherwise the UpdateVersion panel. type and panelType are set on the loaded
                // resource before Instantiate, so the copy starts with those values.
                GameObject l = (GameObject)Resources.Load("public/AndroidNotRamCord");
                l.GetComponent<CloseNoRamCard>().type = 2;
                l.GetComponent<CloseNoRamCard>().init();
                GameObject m = (GameObject)Instantiate(l);
            }
            else
            {
                if (PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD)
                {
                    GameObject l = (GameObject)Resources.Load("public/AndroidNotRamCord");
                    l.GetComponent<CloseNoRamCard>().type = 1;
                    l.GetComponent<CloseNoRamCard>().init();
                    GameObject m = (GameObject)Instantiate(l);
                }
                else
                {
                    //SD卡存在的同时 激活游戏
                    //sd card yes start markets  
                    if (PluginInterface.GetNetworkType() == 0) 
                    {
                        TempRunInfo.gameActivate();
                    }
                    else {
                        //sd ca status and not yes start downLaod action game
                        GameObject ll = (GameObject)Resources.Load("public/UpdateVersion");
                        ll.GetComponent<UpdateVersionScripte>().panelType = 2;
                        int values = 1;
                        // values is 1 here and in PassReTayPlay; OnClickGoRmbShop passes 2 to the
                        // same call.
                        ll.GetComponent<UpdateVersionScripte>().androidGameActivate(values);
                        GameObject lll = (GameObject)Instantiate(ll);
                    }           
                }
            }
           
           
        }
    }

    /// <summary>
    /// 有尽头模式重新开始游戏
    /// </summary>
    public void PassReTayPlay()
    {
        // Ignored while the panel is still coming down or an unlock popup is pending, so a restart
        // cannot overlap the end-of-slide steps in Update.
        if (isPlayPanelDown)
        {
            return;
        }
		// These steps run in both modes before any activation check.
		cs.isPlayingGame = false;//结束游戏
        
        if (ScoreEndWeiBo.instance != null)
        {
            ScoreEndWeiBo.instance.friendName1 = string.Empty;
            ScoreEndWeiBo.instance.friendName2 = string.Empty;
        }


		    // useType 1 restarts directly: it hides createPassPanel, starts the slide-up, restores
		    // the HUD, calls cs.reTayrPlayGame and resumes time.
		    if (useType == 1)
		    {
		        NGUITools.SetActive(createPassPanel, false);
		        passPanelBg.layer = 13;
		        isSeeTrue = false;
		        NGUITools.SetActive(blaodUi, true);
		        NGUITools.SetActive(scoriUi, true);
		        NGUITools.SetActive(pauseUi, true);
		        cs.reTayrPlayGame();
		        TempRunInfo.OpenLoadInfo();
		        stutsTitle.alpha = 1;
		        stutsOne.alpha = 1;
		        Time.timeScale = 1;
		    }
		    else
		    {
		        if (!isPlayPanelDown)
		        { 
                    // 如果激活的时候 直接运行
                    if (TempRunInfo.isGameActivate || TempRunInfo.isGameDemo)
                    {
                        // An activated or demo game restarts in place: the panel slides up, this
                        // script leaves TempRunInfo.pause, and the registered buttons are cleared
                        // before cs.reTayrPlayGame.
                        pauseBgColor.layer = 13;
                        isSeeTrue = false;
                        TempRunInfo.pause = null;
                        NGUITools.SetActive(blaodUi, true);
                        NGUITools.SetActive(scoriUi, true);
                        NGUITools.SetActive(pauseUi, true);
                        TempRunInfo.ClierObjectList();
                        TempRunInfo.OpenLoadInfo();
                        cs.reTayrPlayGame();
                    }

                    //没有激活游戏的 先激活游戏 激活游戏分三步 先判断是不是6100 再检测 是不是网络 再去激活
                    else
                    {
                        //additional 没有sd卡先去显示 没有sd卡的窗口 sdcard
                        if (TempRunInfo.isSamsungTest)
                        {
                            // These are the same checks as in reTayPlay, but each branch returns
                            // early except the UpdateVersion one. So the digit reset at the end of
                            // the method runs after a restart or after that panel opens.
                            GameObject l = (GameObject)Resources.Load("public/AndroidNotRamCord");
                            l.GetComponent<CloseNoRamCard>().type = 2;
                            l.GetComponent<CloseNoRamCard>().init();
                            GameObject m = (GameObject)Instantiate(l);
                            return;
                        }
                        else
                        {
                            if (PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD)
                            {
                                GameObject l = (GameObject)Resources.Load("public/AndroidNotRamCord");
                                l.GetComponent<CloseNoRamCard>().type = 1;
                                l.GetComponent<CloseNoRamCard>().init();
                                GameObject m = (GameObject)Instantiate(l);
                                return;
                            }
                            else
                            {
                                //SD卡存在的同时 激活游戏
                                //sd card yes start markets  
                                if (PluginInterface.GetNetworkType() == 0)
                                {
                                    TempRunInfo.gameActivate();
                                    return;
                                }
                                else
                                {
                                    //sd ca status and not yes start downLaod action game
                                    GameObject ll = (GameObject)Resources.Load("public/UpdateVersion");
                                    ll.GetComponent<UpdateVersionScripte>().panelType = 2;
                                    int values = 1;
                                    ll.GetComponent<UpdateVersionScripte>().androidGameActivate(values);
                                    GameObject lll = (GameObject)Instantiate(ll);
                                }
                            }
                        }
                    }
		        }
		    }

            // Only hides the digit sprites; their positions are restored by the slide-up handler
            // in Update.
            RunNum0.spriteName = "c0";
            RunNum0.alpha = 0f;

            RunNum1.alpha = 0f;

            RunNum2.alpha = 0f;

            RunNum3.alpha = 0f;

            RunNum4.alpha = 0f;

            RunNum5.alpha = 0f;

            RunNum6.alpha = 0f;

            RunNum7.alpha = 0f;

            RunNum8.alpha = 0f;

            RunNum9.alpha = 0f;

      
    }
    /// <summary>
    /// 进入商店
    /// </summary>
    public void OnClickGoShop() {
        if (!isPlayPanelDown)
        {
            // Loads scene 5 on top of the current one, but only once the panel has stopped moving
            // and no unlock popup is pending.
            Application.LoadLevelAdditive(5);
        }
    }
    /// <summary>
    /// 进入商店 no rmb
    /// </summary>
    public void OnClickGoRmbShop()
    {
        if (!isPlayPanelDown)
        { 
            // AndroidNotRamCord is loaded up front because both early-return checks below use it,
            // and both run before the activation check.
            GameObject l = (GameObject)Resources.Load("public/AndroidNotRamCord");
            if (TempRunInfo.isSamsungTest) 
            {
                l.GetComponent<CloseNoRamCard>().type = 2;
            	l.GetComponent<CloseNoRamCard>().init();
            	GameObject m = (GameObject)Instantiate(l);
            	return;
            } 
            
            if (PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD)
            {
                l.GetComponent<CloseNoRamCard>().type = 1;
                l.GetComponent<CloseNoRamCard>().init();
                GameObject m = (GameObject)Instantiate(l);
                return;
            }
             
            //激活包下面的 没有激活游戏进行激活游戏
            if (TempRunInfo.isGameActivate)
            {
                // Activated with network type 0: the charge action is logged, the shop list is
                // hidden, and PluginInterface.DoFee starts with code 8 and SellOver as its
                // callback.
                if (PluginInterface.GetNetworkType() == 0)
                {
                    // With a signal, the action is sent through WeiboBoard.SaveUserAction, which
                    // reports back to saveUserActionCallBack. Without one, the callback runs
                    // directly with status -1 and the current time in milliseconds as text. The
                    // action name here is sg_charge_0, since the network type is 0.
                    if (PluginInterface.GetNetSignal() != 0)
                    {
                        JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserActionCallBack), "sg_charge_" + PluginInterface.GetNetworkType(), 0);
                    }
                    else
                    {
                        saveUserActionCallBack(-1, "sg_charge_" + PluginInterface.GetNetworkType(), JalriTo.Utils.Util.currentTimeMillis() + "");
                    }
                    
                    TempRunInfo.setShopListSee(false);
                    PluginInterface.DoFee(8, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK(SellOver), null);
                }
                else
                {
                    // An activated game with any other network type only shows the CreateRmbPrompt
                    // panel at the origin.
                    GameObject go = (GameObject)Instantiate(Resources.Load("public/CreateRmbPrompt"), Vector3.zero, Quaternion.identity);
                }

            } else {

                //对应激活的是三种游戏渠道
                if (PluginInterface.GetNetworkType() == 0){
                	// Not activated: type 0 calls TempRunInfo.gameActivate, and any other type
                	// opens UpdateVersion with value 2.
                	TempRunInfo.gameActivate();
            	}
            	else {
                    //对应激活的是统一的激活
                	GameObject ll = (GameObject)Resources.Load("public/UpdateVersion");
                	ll.GetComponent<UpdateVersionScripte>().panelType = 2;
                	int values = 2;
                	ll.GetComponent<UpdateVersionScripte>().androidGameActivate(values);
                	GameObject lll = (GameObject)Instantiate(ll);
            	}   
            }
        }
    }

    /// <summary>
    /// DoFee's callback: status 0 grants the item through TempRunInfo.ReceivRetrun. The shop list
    /// hidden before DoFee is shown again on success and on failure alike.
    /// </summary>
    public void SellOver(int type, int status, object callbackArg)
    {
        if (status == 0) //成功
        {
            TempRunInfo.ReceivRetrun("com.prinoto.sanguo.coins3000",true);
        }
        
        TempRunInfo.setShopListSee(true);
    }

    /// <summary>
    /// Passes the status, action name and time text on to TempRunInfo.SaveUserActionFile, whether
    /// it came from the upload callback or from the direct no-signal call.
    /// </summary>
    private void saveUserActionCallBack(int status, string userAction, string strTime)
    {
        TempRunInfo.SaveUserActionFile(status, userAction, strTime);
    }
     
    /// <summary>
    /// 运行面板上的游戏分数和杀死人物
    /// </summary>
	void changeRunKillNum() {

        // Digit i gets the i-th character counted from the end, so RunNum0 shows the last
        // character. Each new digit pushes every earlier sprite 31 units right. Example "250":
        // RunNum0 shows c0, RunNum1 c5 and RunNum2 c2; RunNum0 moves +62, RunNum1 +31, and RunNum2
        // stays where it is. Indices past 9 match no case.
        for (int i = 0; i < RunNumList.Count; i++)
        {
            switch (i)
            {
                case 0:
                    RunNum0.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    RunNum0.alpha = 1f;
                    // MakePixelPerfect resizes the sprite to its newly named image.
                    RunNum0.MakePixelPerfect();
                    break;
                case 1:
                    RunNum1.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc1 = RunNum0.transform.localPosition;
                    loc1.x += 31;
                    RunNum0.transform.localPosition = loc1;
                    RunNum1.alpha = 1f;
                    RunNum1.MakePixelPerfect();
                    break;
                case 2:
                    RunNum2.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc2 = RunNum0.transform.localPosition;
                    loc2.x += 31;
                    RunNum0.transform.localPosition = loc2;

                    Vector3 loc3 = RunNum1.transform.localPosition;
                    loc3.x += 31;
                    RunNum1.transform.localPosition = loc3;
                    RunNum2.alpha = 1f;
                    RunNum2.MakePixelPerfect();
                    break;
                case 3:
                    RunNum3.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc4 = RunNum0.transform.localPosition;
                    loc4.x += 31;
                    RunNum0.transform.localPosition = loc4;

                    Vector3 loc5 = RunNum1.transform.localPosition;
                    loc5.x += 31;
                    RunNum1.transform.localPosition = loc5;

                    Vector3 loc6 = RunNum2.transform.localPosition;
                    loc6.x += 31;
                    RunNum2.transform.localPosition = loc6;
                    RunNum3.alpha = 1f;
                    RunNum3.MakePixelPerfect();
                    break;
                case 4:
                    RunNum4.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc7 = RunNum0.transform.localPosition;
                    loc7.x += 31;
                    RunNum0.transform.localPosition = loc7;

                    Vector3 loc8 = RunNum1.transform.localPosition;
                    loc8.x += 31;
                    RunNum1.transform.localPosition = loc8;

                    Vector3 loc9 = RunNum2.transform.localPosition;
                    loc9.x += 31;
                    RunNum2.transform.localPosition = loc9;

                    Vector3 loc10 = RunNum3.transform.localPosition;
                    loc10.x += 31;
                    RunNum3.transform.localPosition = loc10;
                    RunNum4.alpha = 1f;
                    RunNum4.MakePixelPerfect();
                    break;
                case 5:
                    RunNum5.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc11 = RunNum0.transform.localPosition;
                    loc11.x += 31;
                    RunNum0.transform.localPosition = loc11;

                    Vector3 loc12 = RunNum1.transform.localPosition;
                    loc12.x += 31;
                    RunNum1.transform.localPosition = loc12;

                    Vector3 loc13 = RunNum2.transform.localPosition;
                    loc13.x += 31;
                    RunNum2.transform.localPosition = loc13;

                    Vector3 loc14 = RunNum3.transform.localPosition;
                    loc14.x += 31;
                    RunNum3.transform.localPosition = loc14;

                    Vector3 loc15 = RunNum4.transform.localPosition;
                    loc15.x += 31;
                    RunNum4.transform.localPosition = loc15;
                    RunNum5.alpha = 1f;
                    RunNum5.MakePixelPerfect();
                    break;
                case 6:
                    RunNum6.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc16 = RunNum0.transform.localPosition;
                    loc16.x += 31;
                    RunNum0.transform.localPosition = loc16;

                    Vector3 loc17 = RunNum1.transform.localPosition;
                    loc17.x += 31;
                    RunNum1.transform.localPosition = loc17;

                    Vector3 loc18 = RunNum2.transform.localPosition;
                    loc18.x += 31;
                    RunNum2.transform.localPosition = loc18;

                    Vector3 loc19 = RunNum3.transform.localPosition;
                    loc19.x += 31;
                    RunNum3.transform.localPosition = loc19;

                    Vector3 loc20 = RunNum4.transform.localPosition;
                    loc20.x += 31;
                    RunNum4.transform.localPosition = loc20;

                    Vector3 loc21 = RunNum5.transform.localPosition;
                    loc21.x += 31;
                    RunNum5.transform.localPosition = loc21;
                    RunNum6.alpha = 1f;
                    RunNum6.MakePixelPerfect();
                    break;
                case 7:
                    RunNum7.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc22 = RunNum0.transform.localPosition;
                    loc22.x += 31;
                    RunNum0.transform.localPosition = loc22;

                    Vector3 loc23 = RunNum1.transform.localPosition;
                    loc23.x += 31;
                    RunNum1.transform.localPosition = loc23;

                    Vector3 loc24 = RunNum2.transform.localPosition;
                    loc24.x += 31;
                    RunNum2.transform.localPosition = loc24;

                    Vector3 loc25 = RunNum3.transform.localPosition;
                    loc25.x += 31;
                    RunNum3.transform.localPosition = loc25;

                    Vector3 loc26 = RunNum4.transform.localPosition;
                    loc26.x += 31;
                    RunNum4.transform.localPosition = loc26;

                    Vector3 loc27 = RunNum5.transform.localPosition;
                    loc27.x += 31;
                    RunNum5.transform.localPosition = loc27;

                    Vector3 loc28 = RunNum6.transform.localPosition;
                    loc28.x += 31;
                    RunNum6.transform.localPosition = loc28;
                    RunNum7.alpha = 1f;
                    RunNum7.MakePixelPerfect();
                    break;
                case 8:
                    RunNum8.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc29 = RunNum0.transform.localPosition;
                    loc29.x += 31;
                    RunNum0.transform.localPosition = loc29;

                    Vector3 loc30 = RunNum1.transform.localPosition;
                    loc30.x += 31;
                    RunNum1.transform.localPosition = loc30;

                    Vector3 loc31 = RunNum2.transform.localPosition;
                    loc31.x += 31;
                    RunNum2.transform.localPosition = loc31;

                    Vector3 loc32 = RunNum3.transform.localPosition;
                    loc32.x += 31;
                    RunNum3.transform.localPosition = loc32;

                    Vector3 loc33 = RunNum4.transform.localPosition;
                    loc33.x += 31;
                    RunNum4.transform.localPosition = loc33;

                    Vector3 loc34 = RunNum5.transform.localPosition;
                    loc34.x += 31;
                    RunNum5.transform.localPosition = loc34;

                    Vector3 loc35 = RunNum6.transform.localPosition;
                    loc35.x += 31;
                    RunNum6.transform.localPosition = loc35;

                    Vector3 loc36 = RunNum7.transform.localPosition;
                    loc36.x += 31;
                    RunNum7.transform.localPosition = loc36;
                    RunNum8.alpha = 1f;
                    RunNum8.MakePixelPerfect();
                    break;
                case 9:
                    RunNum9.spriteName = "c" + RunNumList[RunNumList.Count - i - 1];
                    Vector3 loc37 = RunNum0.transform.localPosition;
                    loc37.x += 31;
                    RunNum0.transform.localPosition = loc37;

                    Vector3 loc38 = RunNum1.transform.localPosition;
                    loc38.x += 31;
                    RunNum1.transform.localPosition = loc38;

                    Vector3 loc39 = RunNum2.transform.localPosition;
                    loc39.x += 31;
                    RunNum2.transform.localPosition = loc39;

                    Vector3 loc40 = RunNum3.transform.localPosition;
                    loc40.x += 31;
                    RunNum3.transform.localPosition = loc40;

                    Vector3 loc41 = RunNum4.transform.localPosition;
                    loc41.x += 31;
                    RunNum4.transform.localPosition = loc41;

                    Vector3 loc42 = RunNum5.transform.localPosition;
                    loc42.x += 31;
                    RunNum5.transform.localPosition = loc42;

                    Vector3 loc43 = RunNum6.transform.localPosition;
                    loc43.x += 31;
                    RunNum6.transform.localPosition = loc43;

                    Vector3 loc44 = RunNum7.transform.localPosition;
                    loc44.x += 31;
                    RunNum7.transform.localPosition = loc44;

                    Vector3 loc45 = RunNum8.transform.localPosition;
                    loc45.x += 31;
                    RunNum8.transform.localPosition = loc45;
                    RunNum9.alpha = 1f;
                    RunNum9.MakePixelPerfect();
                    break;
            }
        }



        // Emptied so the next onClickPause appends to an empty list.
        RunNumList.Clear();
        RunNumList = new ArrayList();
	}

    //微博 战斗结束
    //判断是 微博 微博未联网的时候 还是联网的时候
    // 微博未联网 判断成绩
    // 微博微博联网的时候分享在判断皈依
    

    public void AttackFriendCellBack() {


        // Network type 0 skips the friend check and only restores the buttons.
        if (PluginInterface.GetNetworkType() == 0)
        {
            isCareatAttack = false;

            CloseSunPanel();
            return;
        }


        // The distance is cut to an int before the compare: 1234.9 against a highscore of 1234 is
        // 1234 > 1234, which is false, so the buttons come back. Winning with a signal sets the
        // share fields and loads scene 8 additively, leaving the buttons hidden and camer1's mask
        // at 0. Without a signal, the LineErorr panel is shown instead.
        if (TempRunInfo.isChallengeFriend && (int)cs.m_playerDist > TempRunInfo.AttackFriendInfo.highscore)
                    {
                        GameObject ErrorPanel = (GameObject)Resources.Load("public/LineErorr");
                        if (PluginInterface.GetNetSignal() != 0)
                        {//报名字改为发送成绩
                            TempRunInfo.weiboType = 2;
                            TempRunInfo.shareMode = 0;
                            TempRunInfo.OpenWeiBoConfirmationPanel = (WeiBojicheng)button4.GetComponent(typeof(WeiBojicheng));
                            TempRunInfo.setWeiboFenXiang(false);
                            Application.LoadLevelAdditive(8);
                        }
                        else
                        {
                            GameObject ShopErrorPanel = (GameObject)Instantiate(ErrorPanel, Vector3.zero, Quaternion.identity);
                            ShopErrorPanel.GetComponent<CloseThisErrorLinkPanel>().onCreate();
                            Debug.Log("no net signal 4");
                        }  
                    }
                    else
                    {
                        isCareatAttack = false;
                        CloseSunPanel();
                    }
    }

   
	/// <summary>
	/// Opens the leaderboard view through Unity's Social API.
	/// </summary>
	void OnClickShowGameCenter(GameObject sender){
        Social.ShowLeaderboardUI();
    }
}
