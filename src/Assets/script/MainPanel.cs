/*
 * Runs a main menu screen. On Start it sets music volume, reads activation and demo markers from
 * storage, and (unless TempRunInfo.isIntit) loads or seeds the Exploits and ShopPorp XML data into
 * TempRunInfo, then builds one list item per exploit entry. Update gates on a set of loaded files
 * and objects, closes the loading panel and enables the child colliders, setting LoadFinsh. Button
 * handlers block camer1's input by zeroing its event mask, play a clip on t, and raise flags that
 * Update turns into delayed actions. Each countdown resets to its start value when it fires.
 */
using System;
using System.IO;
using UnityEngine;
using JalriTo.Board;
using JalriTo.Database;

public class MainPanel : MonoBehaviour
{
    /// <summary>
    /// Copied into the item prefab's UIDragCamera before each instantiation in createExpPanel, so
    /// every exploit item drags this camera.
    /// </summary>
    public UIDraggableCamera viewUIcamer;
    /// <summary>
    /// Parent for every exploit item created in createExpPanel; repositioned once after all items
    /// are added.
    /// </summary>
    public UITable setSee;
    public UILabel newLabel;
    /// <summary>
    /// Replaced in Start only when TempRunInfo.isIntit is false; otherwise it keeps this empty
    /// default instance.
    /// </summary>
    public RoleConfigExploits exp = new RoleConfigExploits();
    private GameObject expPanel;
    private GameObject viewUi;
    /// <summary>
    /// Set true once, in Update, after all readiness checks pass and the intro hold is over;
    /// ClickStart does nothing until then.
    /// </summary>
    public bool LoadFinsh = false;
    public GameObject VI;
    public GameObject camer1;
    public GameObject camer2;
    public GameObject camer3;
    public GameObject camer4;
    public GameObject laodPlay;
    public GameObject shopPanel;
    public GameObject TongJiPanel;
    public GameObject tongjiViwe;
    /// <summary>
    /// Event masks captured in Start before camer1 is blocked; of the four, only camerVilue1 is
    /// read back, in OnClosePassMy.
    /// </summary>
    private int camerVilue1 = 0;
    private int camerVilue2 = 0;
    private int camerVilue3 = 0;
    private int camerVilue4 = 0;
    private AudioSource cameraMusic;
    private AudioSource animationMusic;
    /// <summary>
    /// Seconds counted down while PlayTime is set; when it reaches zero the loading panel closes
    /// and the value goes back to 0.5.
    /// </summary>
    private float anplay = 0.5f;
    /// <summary>
    /// Second countdown, started when anplay fires; together the checkpoint-return path waits 0.5 +
    /// 3.0 = 3.5 seconds before isOpenPlayGamePanel runs.
    /// </summary>
    private float anOpenStart = 3.0f;
    /// <summary>
    /// Seconds accumulated since the intro clip started; load completion is held back until this
    /// passes 4.1.
    /// </summary>
    private float startTimeAinmation = 0;
    private bool isStartPlayAinmation = false;
	/// <summary>
	/// Seconds after the first load pass before camer1 input is restored; reset to 3.0 after it
	/// fires.
	/// </summary>
	private float isPlayPassButtonTime = 3.0f;
    private bool isCanPlayPassButton = false;
    /// <summary>
    /// Shared by both the isOpenPlayGame and isTongjiPlay delays, and both reset it to zero when
    /// they fire.
    /// </summary>
    private float isTimeOpenPlay = 0;
    public GameObject playGame;
    public bool isOpenPlayGame = false;
    public bool isTongjiPlay = false;
    public GameObject t;
    /// <summary>
    /// True for the pass in which a checkpoint return was consumed; it skips the start clip and
    /// routes through the PlayTime timers instead of closing the loading panel at once.
    /// </summary>
    private bool sentenCess = false;
    private string touches = string.Empty;
    /// <summary>
    /// One-shot guard so the pass-button timer is armed only on the first load pass that is not a
    /// checkpoint return.
    /// </summary>
    private bool isButtonClick = true;
    public UISprite bgColorSprite;
    public bool PlayTime = false;
    public bool openStartTime = false;
    private GameObject prompte;
    private bool isCreateAndroidPanel = false;
    public GameObject androidSendPrompte;
    /// <summary>
    /// Set during the checkpoint-return sequence to make ClickStart and androidCallBackClick ignore
    /// input; cleared by OnClosePassMy.
    /// </summary>
    public bool isNotPlayNow = false;
    private float touchTime = 0;
    void Awake()
    {
        // Registered here, before any Start runs, so other objects that read
        // TempRunInfo.CurrentCommanndObject find this panel.
        TempRunInfo.CurrentCommanndObject = this.gameObject;
        if (TempRunInfo.isCellBackCheckPoint)
        {
        }
    }

    /// <summary>
    /// A zero mask makes camer1 deliver no UI events, so menu buttons stop responding while an
    /// animation or panel is up; OnClosePassMy undoes it.
    /// </summary>
    public void OnClickPassMy()
    {
        camer1.GetComponent<UICamera>().eventReceiverMask = 0;
       
    }
    public void OnClosePassMy()
    {

        // Restores the mask saved in Start; if this ran before Start, camerVilue1 would still be 0
        // and input would stay blocked.
        camer1.GetComponent<UICamera>().eventReceiverMask = camerVilue1;
        TempRunInfo.CurrentCommanndObject = this.gameObject;
        isNotPlayNow = false;
        isCreateAndroidPanel = false;
        bgColorSprite.alpha = 0;
    }
    /// <summary>
    /// Three outcomes: with a prompt object registered and network type 0, the plugin's exit call
    /// runs; with a prompt and any other network type, the prompt is shown once and input is
    /// blocked; with no prompt, or while a prompt or checkpoint sequence is active, nothing
    /// happens.
    /// </summary>
    public void androidCallBackClick()
    {
        if (TempRunInfo.AndroidHeroPromptNoMoney != null && !isCreateAndroidPanel && !isNotPlayNow && PluginInterface.GetNetworkType() == 0)
        {
            //点退出按扭时如网络可用则执行第一方提示
            PluginInterface.cmccExitGame();
        }
        else if (TempRunInfo.AndroidHeroPromptNoMoney != null && !isCreateAndroidPanel && !isNotPlayNow)
        {
            // Prevents a second press from reopening the prompt until OnClosePassMy clears the
            // flag.
            isCreateAndroidPanel = true;
            prompte = TempRunInfo.AndroidHeroPromptNoMoney;
            NGUITools.SetActive(prompte, true);
            androidSendPrompte.GetComponent<ClosePromptScripte>().UpdateChangePanel(0, 0, 4);
            androidSendPrompte.GetComponent<ClosePromptScripte>().ClickeExit = this;
            OnClickPassMy();
        }
    }
    /// <summary>
    /// Shows the update prompt only when the server reports STATE_UPDATE, the version differs from
    /// Variables.VERSION and no game is running; mode 2 sets the forced-update flag and any other
    /// mode clears it, e.g. mode 1 gives isforceVersion false.
    /// </summary>
    private void VerSionCallBack(JalriTo.Board.VersionStatus Status, string version, int mode, string address)
    {
        if (Status == VersionStatus.STATE_UPDATE && version != Variables.VERSION && !TempRunInfo.isPlayingGame)
        {
            if (mode == 2)
            {
                TempRunInfo.isforceVersion = true;
            }
            else
            {
                TempRunInfo.isforceVersion = false;
            }
            // A new prompt is instantiated on each qualifying callback and given the address to
            // open.
            GameObject prompte = (GameObject)GameObject.Instantiate(Resources.Load("public/UpdateVersion"));
            prompte.GetComponent<UpdateVersionScripte>().URL_STR = address;
        }
    }
	void Start () {
        // Volume follows TempRunInfo.MusicVolume only when the plugin reports music enabled;
        // otherwise both sources start muted.
        cameraMusic = camer1.GetComponent<AudioSource>();
        animationMusic = t.GetComponent<AudioSource>();
        if (PluginInterface.GameMusicIsEnabledOfCMCC_Version() == 1)
        {
            cameraMusic.volume = TempRunInfo.MusicVolume;
            animationMusic.volume = TempRunInfo.MusicVolume;
        }
        else
        {
            cameraMusic.volume = 0;
            animationMusic.volume = 0;
        }
        // The version query is made only with a signal and only on the first open of the game.
        if (PluginInterface.GetNetSignal() != 0 && TempRunInfo.isFirstOpenGame)
        {
            WeiboBoard.GetVersion(VerSionCallBack);
        }
        TempRunInfo.isMainObject = this.transform.gameObject;
        // Masks must be read before OnClickPassMy zeroes camer1; in the other order the saved
        // value would be 0 and input could never be restored.
        camerVilue1 = camer1.GetComponent<UICamera>().eventReceiverMask;
        camerVilue2 = camer2.GetComponent<UICamera>().eventReceiverMask;
        camerVilue3 = camer3.GetComponent<UICamera>().eventReceiverMask;
        camerVilue4 = camer4.GetComponent<UICamera>().eventReceiverMask;
        // Input stays blocked from startup until Update's three-second pass timer fires.
        OnClickPassMy();
        bgColorSprite.alpha = 0;
        TempRunInfo.LoadInfoPar = laodPlay;
        //判断是不是试玩版。试玩版有次数限制
        string actInfo = PluginInterface.ReadSDCardFile("sg_game_activate");
        if (actInfo == null || string.Empty.Equals(actInfo))
        {
            string actDemo = PluginInterface.ReadSDCardFile("sg_game_demo");
            if (actDemo == null || string.Empty.Equals(actDemo))
            {
                //说明要玩的是试玩版
                TempRunInfo.isGameDemo = true;
            }
            string demoTime = PluginInterface.ReadSDCardFile("sg_demo_time");
            if (demoTime == null || string.Empty.Equals(demoTime))
            {
                TempRunInfo.playDemoTime = 0;
            }
            else
            {
                TempRunInfo.playDemoTime = int.Parse(demoTime);

                Debug.Log(TempRunInfo.playDemoTime);
                if (TempRunInfo.playDemoTime >= TempRunInfo.MUST_ACTIVATE_GAME_TIME)
                {
                    TempRunInfo.isGameDemo = false;
                }
            }

        }
        else
        {
            //说明是已经激活的
            TempRunInfo.isGameActivate = true;
        }

        // The loading panel is handed to TempRunInfo and kept alive across scene loads so later
        // scenes can reuse it.
        TempRunInfo.setLaod((LoadPanel)(laodPlay.GetComponent(typeof(LoadPanel))));
        DontDestroyOnLoad(laodPlay);


        // Data setup runs only while TempRunInfo.isIntit is false.
        if (!TempRunInfo.isIntit)
        {
            // With no saved copy, the bundled read-only file is used. On Android it sits inside
            // the package and is read through WWW rather than File; the loop holds Start until the
            // read ends, and on error exp keeps its previous value.
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "/Exploits.xml"))
            {
                bool isAndroid = false;
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        isAndroid = true;
                        break;
                    case RuntimePlatform.IPhonePlayer:
                        isAndroid = false;
                        break;
                    default:
                        isAndroid = false;
                        break;
                }

                if (isAndroid)
                {
                    string filePath = System.IO.Path.Combine(Application.streamingAssetsPath, "ExploitsReadOnly.xml");
                    WWW reader = new WWW(filePath);
                    while (!reader.isDone)
                    {
                    }
                    if (reader.error == null)
                    {
                        exp = SXMLTool.XmlTopost<RoleConfigExploits>(reader.text);
                    }
                }
                else
                {
                    exp = SXMLTool.MainXmlToObject<RoleConfigExploits>(Application.streamingAssetsPath + "/ExploitsReadOnly.xml");
                }
            }
            else
            {
                // A saved copy exists, so it is read instead of the bundled default.
                exp = SXMLTool.XmlToObject<RoleConfigExploits>("Exploits.xml");  //读成绩表里里面的数据
            }
            // Seeding runs only when no saved file existed; because the file is written at the
            // end, later launches take the branch above and these rewards are not reapplied.
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "/Exploits.xml"))
            {
                bool expBool1 = false;
                bool expBool2 = false;
                // Sets reward and price for ids "2" and "3"; the loop stops as soon as both have
                // been seen.
                for (int i = 0; i < exp.onescene.Count; i++)
                {
                    if (exp.onescene[i].expId == "2")
                    {
                        exp.onescene[i].Reward = "200";
                        exp.onescene[i].price = "200";
                        expBool1 = true;
                    }
                    else if (exp.onescene[i].expId == "3")
                    {
                        exp.onescene[i].Reward = "250";
                        exp.onescene[i].price = "250";
                        expBool2 = true;
                    }
                    if (expBool1 && expBool2)
                    {
                        break;
                    }

                }
                // The second, third and fourth lists each change only their first entry with the
                // matching id.
                for (int i = 0; i < exp.twoscene.Count; i++)
                {
                    if (exp.twoscene[i].expId == "5")
                    {
                        exp.twoscene[i].Reward = "300";
                        exp.twoscene[i].price = "300";
                        break;
                    }
                }
                for (int i = 0; i < exp.threescene.Count; i++)
                {
                    if (exp.threescene[i].expId == "8")
                    {
                        exp.threescene[i].Reward = "350";
                        exp.threescene[i].price = "350";
                        break;
                    }
                }
                for (int i = 0; i < exp.fourscene.Count; i++)
                {
                    if (exp.fourscene[i].expId == "11")
                    {
                        exp.fourscene[i].Reward = "400";
                        exp.fourscene[i].price = "400";
                        break;
                    }
                }
                SXMLTool.ObjectToXml(exp, "Exploits.xml");
            }
            // Published so createExpPanel and Update's readiness check can find it.
            TempRunInfo.exp = exp;
            RoleConfigShopPorp shoppInfo = null;

            // Same bundled-or-saved loading as for exploits, but the shop file is rewritten every
            // time this block runs.
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "/ShopPorp.xml"))
            {
                bool isAndroid = false;
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        isAndroid = true;
                        break;
                    case RuntimePlatform.IPhonePlayer:
                        isAndroid = false;
                        break;
                    default:
                        isAndroid = false;
                        break;
                }

                if (isAndroid)
                {
                    string filePath = System.IO.Path.Combine(Application.streamingAssetsPath, "ShopPorpReadOnly.xml");
                    WWW reader = new WWW(filePath);
                    while (!reader.isDone)
                    {
                    }
                    if (reader.error == null)
                    {
                        shoppInfo = SXMLTool.XmlTopost<RoleConfigShopPorp>(reader.text);
                    }
                }
                else
                {
                    shoppInfo = SXMLTool.MainXmlToObject<RoleConfigShopPorp>(Application.streamingAssetsPath + "/ShopPorpReadOnly.xml");
                }
            }
            else
            {

                shoppInfo = SXMLTool.XmlToObject<RoleConfigShopPorp>("ShopPorp.xml");  //读成绩表里里面的数据
            }
            // Missing unlock markers count as "0", so each role below always gets a non-empty
            // isBuy value.
            string actsss = PluginInterface.ReadSDCardFile("sg_unlock_hzy");
            string actss = PluginInterface.ReadSDCardFile("sg_unlock_hdc");
            string actsss1 = PluginInterface.ReadSDCardFile("sg_unlock_hdq");
            string actsss2 = PluginInterface.ReadSDCardFile("sg_unlock_hxq");
            if (actsss == null || string.Empty.Equals(actsss))
            {
                actsss = "0";
            }
            if (actss == null || string.Empty.Equals(actss))
            {
                actss = "0";
            }
            if (actsss1 == null || string.Empty.Equals(actsss1))
            {
                actsss1 = "0";
            }
            if (actsss2 == null || string.Empty.Equals(actsss2))
            {
                actsss2 = "0";
            }
            // Every isPurch of "0" becomes "1", and roles 9, 12, 13 and 14 take isBuy from the
            // storage markers, so markers override whatever the saved XML held.
            for (int i = 0; i < shoppInfo.playRole.Count; i++)
            {
                ShopPlayRole role = shoppInfo.playRole[i];
                if (role.isPurch == "0")
                {
                    shoppInfo.playRole[i].isPurch = "1";
                }
                if (role.PlayId == "9")
                {
                    role.isBuy = actsss;
                }
                if (role.PlayId == "12")
                {
                    role.isBuy = actss;
                }
                if (role.PlayId == "13")
                {
                    role.isBuy = actsss1;
                }
                if (role.PlayId == "14")
                {
                    role.isBuy = actsss2;
                }
            }
            TempRunInfo.shopPorp = shoppInfo;
            SXMLTool.ObjectToXml(shoppInfo, "ShopPorp.xml");
        }
        // Player data loads before the list is built; createExpPanel reads TempRunInfo.exp, which
        // must already be set here or from an earlier init.
        TempRunInfo.LoadPlayerData();
        createExpPanel();
        // Both objects are found by name and must exist in the scene; Update later calls into
        // expPanel.
        expPanel = GameObject.Find("ExpPanel");
        viewUi = GameObject.Find("View UI");
        TempRunInfo.isMainObject = this.transform.gameObject;
    }

    /// <summary>
    /// On the first open this clears the flag, plays the intro clip and starts Update's 4.1-second
    /// hold, then uploads stored actions as "time,action;" pairs, e.g. two entries give
    /// "t1,a1;t2,a2;". Later calls swap t's default clip for ManHua_New_a_Iphone.
    /// </summary>
    public void sendSaveActionStr()
    {
        if (TempRunInfo.isFirstOpenGame)
        {
            TempRunInfo.isFirstOpenGame = false;
            t.animation.Play("saasdfjsakf");
            isStartPlayAinmation = true;
            // Upload is attempted only with a signal and at least one stored action.
            if (PluginInterface.GetNetSignal() != 0 && TempRunInfo.SaveActionInfo.SaveUserAction.Count > 0)
            {
                string perActionStr = string.Empty;
                for (int i = 0; i < TempRunInfo.SaveActionInfo.SaveUserAction.Count; i++)
                {
                    SaveAction action = TempRunInfo.SaveActionInfo.SaveUserAction[i];
                    perActionStr += action.actionTime + "," + action.saveaction + ";";
                }
                WeiboBoard.SaveUserAction(saveUserCallBack, perActionStr, -1);
            }
        }
        else
        {
            t.animation.RemoveClip(t.animation.clip);
            t.animation.clip = t.animation.GetClip("ManHua_New_a_Iphone");
            t.animation.Play("ManHua_New_a_Iphone");
        }

    }
    /// <summary>
    /// Only a POST_THE_SERVER status leads to the local action file being deleted; any other status
    /// leaves it for a later upload.
    /// </summary>
    private void saveUserCallBack(int status, string userAction, string actionTime)
    {
        if (status == (int)SAVE_USER_ACTION_STATUS.POST_THE_SERVER)
        {
            status = (int)SAVE_USER_ACTION_STATUS.DELETE_FILE;
            TempRunInfo.SaveUserActionFile(status, userAction, actionTime);
        }
    } 
    //传给子物体发消息
    private void sendManager(GameObject obj, string functionName)
    {
        // The array includes obj itself, so the root also gets the message; DontRequireReceiver
        // avoids errors for objects without the method.
        Transform[] allChild = obj.GetComponentsInChildren<Transform>();
        for (int i = 0, count = allChild.Length; i < count; i++)
        {
            Transform child = allChild[i];
            child.gameObject.SendMessage(functionName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

	/// <summary>
	/// Runs several independent stages each frame; the load gate returns early, which also delays
	/// the volume sync and the PlayTime and openStartTime timers until loading is done.
	/// </summary>
	void Update () {
        // Three seconds after the first load pass, input is restored and the timer resets.
        if (isCanPlayPassButton)
        {
            isPlayPassButtonTime -= Time.deltaTime;
            if (isPlayPassButtonTime <= 0)
            {
                Debug.Log(camerVilue1);
                OnClosePassMy();
                isPlayPassButtonTime = 3.0f;
                isCanPlayPassButton = false;
            }
        }
        // After a 0.3-second delay, the play-game prefab is created once and its casfoo child
        // found by absolute path; later opens reuse it.
        if (isOpenPlayGame)
        {
            isTimeOpenPlay += Time.deltaTime;
            if (isTimeOpenPlay > 0.3f)
            {
                if (playGame == null)
                {
                    GameObject playObj = (GameObject)Instantiate(Resources.Load("public/playGame/playGameCon"), Vector3.zero, Quaternion.identity);
                    playGame = GameObject.Find("/playGameCon(Clone)/casfoo");
                }
                isOpenPlayGame = false;
                isTimeOpenPlay = 0;
                sentenCess = false;
                bgColorSprite.alpha = 1;
                playGame.GetComponent<playGame>().isPlayGame = true;
            }
        }
        // Same 0.3-second delay for the statistics panel; createTongjiStart is sent to the view's
        // children only when the panel is first created.
        if (isTongjiPlay)
        {
            isTimeOpenPlay += Time.deltaTime;
            if (isTimeOpenPlay > 0.3f)
            {
                if (TongJiPanel == null)
                {
                    GameObject playObj = (GameObject)Instantiate(Resources.Load("public/Statistics/tongji"), Vector3.zero, Quaternion.identity);
                    TongJiPanel = GameObject.Find("/tongji(Clone)/UI Root (2D)");
                    if (tongjiViwe == null)
                    {
                        tongjiViwe = GameObject.Find("/tongji(Clone)/View Sdate/Anchor/Offset");
                    }
                    sendManager(tongjiViwe, "createTongjiStart");
                }
                isTongjiPlay = false;
                isTimeOpenPlay = 0;
                TempRunInfo.isMainObject = this.transform.gameObject;
                bgColorSprite.alpha = 1;
                sumNumStart.isOpenTongJi = true;
            }
        }

        
        // Returns each frame until the player name, exploits and scoring files exist and are
        // loaded, Opreation.xml exists or init already ran, the weibo controller is set and the
        // loading panel is registered.
        if (!LoadFinsh)
        {
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "PlayerName.xml") || TempRunInfo.playerName == null)
            {
                return;
            }
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "Exploits.xml") || TempRunInfo.exp == null)
            {
                return;
            }
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "ScoringSave.xml") || TempRunInfo.scoring == null)
            {
                return;
            }
            if (!File.Exists(SXMLTool.getApplicationDataPaths + "Opreation.xml") && !TempRunInfo.isIntit)
            {
                return;
            }
            if (TempRunInfo.weiboController == null)
            {
                return;
            }
            // Volume is applied when music is enabled or when GAME_VERSION_IS_CMCC reports false;
            // otherwise both sources are muted.
            if (PluginInterface.GameMusicIsEnabledOfCMCC_Version() == 1 || !PluginInterface.GAME_VERSION_IS_CMCC())
            {
                cameraMusic.volume = TempRunInfo.MusicVolume;
                animationMusic.volume = TempRunInfo.MusicVolume;
            }
            else
            {
                cameraMusic.volume = 0;
                animationMusic.volume = 0;
            }

            if (TempRunInfo.LoadInfoPar == null)
            {
                return;
            }

            // This block repeats every frame until LoadFinsh, so sentenCess is recomputed each
            // pass; a checkpoint return is consumed once and switches to the PlayTime path.
            sentenCess = false;
            if (TempRunInfo.isCellBackCheckPoint)
            {
                TempRunInfo.isCellBackCheckPoint = false;
                sentenCess = true;
            }
            else if (!TempRunInfo.isCellBackCheckPoint && isButtonClick)
            {
                isButtonClick = false;

                isCanPlayPassButton = true;
            }

            if (!sentenCess)
            {
                TempRunInfo.CloseLoadInfo();
            }
            else
            {
                isNotPlayNow = true;
                PlayTime = true;
            }
            // While the intro clip holds, loading completes only on the first frame after 4.1
            // seconds have passed.
            if (isStartPlayAinmation)
            {
                startTimeAinmation += Time.deltaTime;
                if (startTimeAinmation > 4.1f)
                {
                    isStartPlayAinmation = false;
                    startTimeAinmation = 0;
                }
                return;
            }
            else
            {
                // Completion notifies the exploit panel, starts the play-game object if it was
                // already created, and turns on the box colliders under this panel.
                LoadFinsh = true;
                expPanel.GetComponent<ExpPanelMain>().sendOverClick();
                if (playGame != null)
                {
                    playGame.GetComponent<playGame>().PlayGameStart();
                }



                if (PluginInterface.GameMusicIsEnabledOfCMCC_Version() == 1 || !PluginInterface.GAME_VERSION_IS_CMCC())
                {
                    cameraMusic.volume = TempRunInfo.MusicVolume;
                    animationMusic.volume = TempRunInfo.MusicVolume;
                }
                else
                {
                    cameraMusic.volume = 0;
                    animationMusic.volume = 0;
                }
                // GetComponentsInChildren without arguments skips inactive objects, so colliders
                // under inactive children stay as they were.
                BoxCollider[] allColl = this.transform.GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < allColl.Length; i++)
                {
                    allColl[i].enabled = true;
                }
            }
        }
        // Keeps volume in step with TempRunInfo.MusicVolume every frame when music is allowed;
        // there is no else, so muting is not reapplied here.
        if (PluginInterface.GameMusicIsEnabledOfCMCC_Version() == 1 || !PluginInterface.GAME_VERSION_IS_CMCC())
        {
            cameraMusic.volume = TempRunInfo.MusicVolume;
            animationMusic.volume = TempRunInfo.MusicVolume;
        }
        // Checkpoint-return path: after 0.5 seconds the loading panel closes, then the 3-second
        // timer below opens the game panel.
        if (PlayTime)
        {
            anplay -= Time.deltaTime;
            if (anplay <= 0)
            {
                TempRunInfo.CloseLoadInfo();
                PlayTime = false;
                anplay = 0.5f;
                openStartTime = true;
            }
        }
        if (openStartTime)
        {
            anOpenStart -= Time.deltaTime;
            if (anOpenStart <= 0)
            {
                openStartTime = false;
                anOpenStart = 3.0f;
                isOpenPlayGamePanel();
            }
        }
    }
    /// <summary>
    /// Same steps as ClickStart's activated branch. It blocks input and plays the start clip unless
    /// this is a checkpoint return. The first time it opens the login menu and friend panel; later
    /// it sets isOpenPlayGame so Update shows the game after 0.3 seconds.
    /// </summary>
    private void isOpenPlayGamePanel()
    {
        OnClickPassMy();
        if (!sentenCess)
        {
            t.animation.Play("kaishi_iphone");
        }
        if (!TempRunInfo.isInitMainOver)
        {
            TempRunInfo.OpenLoginMum();
            TempRunInfo.weiboController.CreateMainFriendPanel();
        }
        else
        {
            isOpenPlayGame = true;
        }
    }
    public void retrunManHua()
    {
        t.animation.Play("ManHua_New_a_Iphone");
    }
    /// <summary>
    /// Ignored before loading finishes and during the checkpoint sequence. A build that is neither
    /// activated nor a demo gets the no-card prompt when the network type equals MODO_NOT_RAMCARD,
    /// the activation prompt for any other non-zero type, and a direct gameActivate call for type
    /// 0.
    /// </summary>
    public void ClickStart()
    {
        if (LoadFinsh && !isNotPlayNow)
        {
            if (!TempRunInfo.isGameActivate && !TempRunInfo.isGameDemo)
            {
                if (PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD)
                {
                    // The loaded prefab asset itself is configured before Instantiate, so the copy
                    // starts with the same type and init state.
                    GameObject promptTwo = (GameObject)Resources.Load("public/AndroidNotRamCord");
                    promptTwo.GetComponent<CloseNoRamCard>().type = 1;
                    promptTwo.GetComponent<CloseNoRamCard>().init();
                    GameObject promptZero = (GameObject)(GameObject)Instantiate(promptTwo);
                }
                else if (PluginInterface.GetNetworkType() != 0)
                {
                    GameObject prompte = (GameObject)Resources.Load("public/UpdateVersion");
                    prompte.GetComponent<UpdateVersionScripte>().panelType = 2;
                    prompte.GetComponent<UpdateVersionScripte>().androidGameActivate(1);
                    GameObject promptZero = (GameObject)(GameObject)Instantiate(prompte);
                }
                else
                {
                    TempRunInfo.gameActivate();
                }
            }
            else
            {
                OnClickPassMy();
                if (!sentenCess)
                {
                    t.animation.Play("kaishi_iphone");
                }
                if (!TempRunInfo.isInitMainOver)
                {
                    TempRunInfo.OpenLoginMum();
                    TempRunInfo.weiboController.CreateMainFriendPanel();
                }
                else
                {
                    isOpenPlayGame = true;
                }
            }
        }
    }
    /// <summary>
    /// Walks the one, two, three, four and public lists in that order with a single counter, so
    /// item names run 1..N without gaps; e.g. three entries in onescene and two in twoscene give
    /// names "1" to "5". int.Parse on expId throws on non-numeric ids.
    /// </summary>
    private void createExpPanel()
    {
        int num = 0;

        GameObject expItem = (GameObject)Resources.Load("itemExp");
        for (int i = 0; i < TempRunInfo.exp.onescene.Count; i++)
        {
            orderKey expItemConfig = TempRunInfo.exp.onescene[i];
            expItem.GetComponent<UIDragCamera>().draggableCamera= viewUIcamer;
            GameObject expItemOne =(GameObject)Instantiate(expItem);
            // Each copy goes on layer 14, loses its own UIPanel and gets unit scale after
            // parenting, so it renders inside the table rather than as a separate panel.
            expItemOne.layer = 14;
            num++;
            expItemOne.name = num.ToString();
            expItemOne.transform.parent = setSee.transform;
            Destroy(expItemOne.GetComponent(typeof(UIPanel)));
            expItemOne.transform.localScale = new Vector3(1f, 1f, 1f);
            expItemOne.GetComponent<ExpItem>().createItem(int.Parse(expItemConfig.expId), expItemConfig.type, expItemConfig.name, expItemConfig.Condition, expItemConfig.Reward, expItemConfig.isReach);
        }
        for (int i = 0; i < TempRunInfo.exp.twoscene.Count; i++)
        {
            orderKey expItemConfig = TempRunInfo.exp.twoscene[i];
            expItem.GetComponent<UIDragCamera>().draggableCamera = viewUIcamer;
            GameObject expItemOne = (GameObject)Instantiate(expItem);
            expItemOne.transform.parent = setSee.transform;
            expItemOne.layer = 14;
            num++;
            expItemOne.name = num.ToString();
            expItemOne.transform.localScale = new Vector3(1f, 1f, 1f);
            Destroy(expItemOne.GetComponent(typeof(UIPanel)));
            expItemOne.GetComponent<ExpItem>().createItem(int.Parse(expItemConfig.expId), expItemConfig.type, expItemConfig.name, expItemConfig.Condition, expItemConfig.Reward, expItemConfig.isReach);
        }
        for (int i = 0; i < TempRunInfo.exp.threescene.Count; i++)
        {
            orderKey expItemConfig = TempRunInfo.exp.threescene[i];
            expItem.GetComponent<UIDragCamera>().draggableCamera = viewUIcamer;
            GameObject expItemOne = (GameObject)Instantiate(expItem);
            expItemOne.layer = 14;
            num++;
            expItemOne.name = num.ToString();
            expItemOne.transform.parent = setSee.transform;
            expItemOne.transform.localScale = new Vector3(1f, 1f, 1f);
            Destroy(expItemOne.GetComponent(typeof(UIPanel)));
            expItemOne.GetComponent<ExpItem>().createItem(int.Parse(expItemConfig.expId), expItemConfig.type, expItemConfig.name, expItemConfig.Condition, expItemConfig.Reward, expItemConfig.isReach);
        }
        for (int i = 0; i < TempRunInfo.exp.fourscene.Count; i++)
        {
            orderKey expItemConfig = TempRunInfo.exp.fourscene[i];
            expItem.GetComponent<UIDragCamera>().draggableCamera = viewUIcamer;
            GameObject expItemOne = (GameObject)Instantiate(expItem);
            expItemOne.layer = 14;
            num++;
            expItemOne.name = num.ToString();
            expItemOne.transform.parent = setSee.transform;
            expItemOne.transform.localScale = new Vector3(1f, 1f, 1f);
            Destroy(expItemOne.GetComponent(typeof(UIPanel)));
            expItemOne.GetComponent<ExpItem>().createItem(int.Parse(expItemConfig.expId), expItemConfig.type, expItemConfig.name, expItemConfig.Condition, expItemConfig.Reward, expItemConfig.isReach);
        }
        for (int i = 0; i < TempRunInfo.exp.publicscene.Count; i++)
        {
            orderKey expItemConfig = TempRunInfo.exp.publicscene[i];
            expItem.GetComponent<UIDragCamera>().draggableCamera = viewUIcamer;
            GameObject expItemOne = (GameObject)Instantiate(expItem);
            expItemOne.layer = 14;
            num++;
            expItemOne.name = num.ToString();
            expItemOne.transform.parent = setSee.transform;
            expItemOne.transform.localScale = new Vector3(1f, 1f, 1f);
            Destroy(expItemOne.GetComponent(typeof(UIPanel)));
            expItemOne.GetComponent<ExpItem>().createItem(int.Parse(expItemConfig.expId), expItemConfig.type, expItemConfig.name, expItemConfig.Condition, expItemConfig.Reward, expItemConfig.isReach);
        }
        // Set once after all items are added so the table lays them out together.
        setSee.GetComponent<UITable>().repositionNow = true;
    }
    /// <summary>
    /// Shows the background, blocks camer1 and opens the exploit panel; input returns only through
    /// OnClosePassMy.
    /// </summary>
    public void clickExp()
    {
        bgColorSprite.alpha = 1;
        TempRunInfo.isMainObject = this.transform.gameObject;
        OnClickPassMy();
        expPanel.GetComponent<ExpPanelMain>().OnClickOpenExp();
    }
    /// <summary>
    /// The statistics panel opens 0.3 seconds later in Update, after the clip starts.
    /// </summary>
    public void ClickTongjiNumber()
    {
        OnClickPassMy();
        t.animation.Play("chengji_iphone");
        isTongjiPlay = true;
    }
    public void OnClickeExit()
    {
        Application.Quit();
    }
    /// <summary>
    /// The shop window opens itself once its isOpenShop flag is set; camer1 is blocked meanwhile.
    /// </summary>
    public void OnClickShop()
    {
        t.animation.Play("shangdian_iphone");
        bgColorSprite.alpha = 1;
        shopPanel.GetComponent<shopWindowScripte>().isOpenShop = true;
        OnClickPassMy();
    }
}
