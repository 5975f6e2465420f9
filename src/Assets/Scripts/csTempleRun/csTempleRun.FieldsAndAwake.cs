/*
 * Sets up the state of a partial MonoBehaviour for a runner level built from track cells,
 * obstacles and coins. Awake resets the pre-instancing counters and makes this object the static
 * instance. It creates the prefab dictionaries and pools 16 gold coins off-screen, then requests a
 * long list of tile, obstacle, scenery and effect prefab paths under levelName and "public". It
 * also caches scene objects and components and parses ten "distance,percent" strings into
 * difficulty tables through readPercentSetting. OnDestroy closes TempRunInfo's load info, and
 * OnApplicationPause either opens the pause button's handler or runs that same cleanup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public partial class csTempleRun : MonoBehaviour
{
    public string levelName;
    
    /// <summary>
    /// Public, so its contents come from the Inspector; nothing in this part reads it.
    /// </summary>
    public GameObject[] needPreInstance;

    /// <summary>
    /// Together with the three fields below it, this pre-instancing state is put back to its
    /// initial values at the start of Awake, so a reloaded component starts counting again from
    /// index 0 with flag 1.
    /// </summary>
    private GameObject[] preInstancedObject;
    private int m_preInstanceFlag = 1;
    private int m_preInstanceIndex = 0;
    private bool m_isPreInstanced = false;

    /// <summary>
    /// Static, so it is shared by every csTempleRun. Awake overwrites it with the component that
    /// woke last.
    /// </summary>
    static private csTempleRun m_instance = null;
    private int groundLayerId = -1;
    public int ScenesId = 1;
    
    
	public float twoType=1F;//双重障碍出现机率
    public float soldierNum=0.4F;
    private static bool DEBUG_MODE = false;
    private static float DEBUG_TILT = 0.0F;
    private int playerChangeDir=30;
    private GameObject m_playerPrefab;
    private GameObject m_BossPrefab;
    private GameObject m_BossThreeTwo;

    private List<GameObject> battleEffic=new List<GameObject>();
    public GameObject rowerN;//re 船桨向北
    public GameObject rowerS;
    public GameObject rowerE;
    public GameObject rowerW;
    public GameObject m_bloodLine;
    public bool isTwoTimes;//Long/短模式判定 ture为短模式 会在死亡线前提前出现炸弹
    public Texture2D m_LOGO; 
	public bool isStumble;
   
    public int isCreateSolider;
    public GameObject button1;//pause/home/audio/control
    public GameObject button2;
    public GameObject button3;
    public GameObject button4;
	//--------------------------
    
    private bool isShowFriendsDeath;
    public float friendsDeath=300F;
    private float saveDistShowFriend; 
    private int randomSoliderType;
    public float ObstacleStrNum=3F;//p3 障碍跳跃几率设定 怪物障碍启用 勿动 （100%）
    public float ObstacleLedge=8.5F;//p4 错层跳跃几率设定   (80%)
    public float miniObstacle=5F;//p5 基础跳跃设定
    public float MaxObstacle=3F;//p6 下滑几率设定       
    public float turnLeftNum=0.7F;

    private float stateObstacleStrNum=3F;
    private float stateObstacleLedge=9F;
    private float stateminiObstacle=5F;
    private float stateMaxObstacle=3F;
    private float stateturnLeftNum=0.7F;

    public float linkTurnLeftHard;//转弯后基础跳跃几率
    private float statelinkTurnLeftHard;
    public float LedgeHard=0.7F;
    private float stateLedgeHard=0.7F;
    int linkTurnLeft;
	
    private int bossIntBattleMini=3900;
    private int bossIntBattleMax=4100;
    private int bossIntShow=4000;
    private int fourOxString=-1;
    private float BossTimeDigital=1F;
    
    private bool isCreatIng;//分数牌创建
    private int TwoBrokenNum;//出现两次误导模块后 间隔冷去出现
    
    private bool isLeder;//框架
      private GameObject m_PlayerReadTwo;
      private bool BosstimeAttack;
      private bool isChangeSee;
      private bool publicLookChange;
	  public DigitalCreateDigital digital;
     public Material[] sandInInvincibleMater;
     public Material[] sandInMaterTwo;
     public Material[] sandInInvincibleMaterLow;
     public Material[] sandInMaterTwoLow;
    
    private Material[] thisMaterBin;
    private Material[] thisMaterBinWeapon;
    private Material[] thisMaterBinTwo;
    private Material chengeMaterBin;
    private bool isDideOver;
    public bool isPlayingGame;
   private float maxFenshu;//比较正确分数
    public bool isCreateCellObstacle;//bosss战临时关 开
    private bool seeInLookObject;
   private float isBeBengty;
    
  private bool isCreateITitle;
   private float createBossImageTime;
   
   private bool isCreateEncounterBoss;//遭遇boss
   public bool isEncountOpenStartBoss;//正式任务开始
   private float createEncounterBossTime;//Boss开启管理器
   private bool isBossRunTime;
   private bool isCreateBossImg;

   /// <summary>
   /// Each of these ten tables stays null until Awake fills it from the matching PercentSetting
   /// string. After parsing, entries are in descending distance order, the reverse of the order
   /// written in the string.
   /// </summary>
   private List<PercentSetinfo> m_percentSpeed;
   private List<PercentSetinfo> m_percentCorner;
   private List<PercentSetinfo> m_percentZhangAi;
   private List<PercentSetinfo> m_percentDanBianQiaoZhangAi;
   private List<PercentSetinfo> m_percentDanBianQiaoDuan;
   private List<PercentSetinfo> m_percentDanBianQiaoChang;
   private List<PercentSetinfo> m_percentShuangZhangAi;
   private List<PercentSetinfo> m_percentShuangZhangAiLianTiao;
   private List<PercentSetinfo> m_percentShuangZhangAiDunTiao;
   private List<PercentSetinfo> m_percentShuangZhangAiLianDun;
   
  public GameObject m_player ;
  public GameObject m_Boss;
  public GameObject m_BossTwo;
 
   private GameObject m_playerRagDoll;

   private GameObject m_PausePanel;
 
    
   private stCell m_playerCell;
   private float m_playerTimer;
   private bool isPlayerJump;
   private float m_playerYvel;
   private enCellDir m_playerDirection;
   private enCellDir m_playerNextDirection;
   private enCellDir m_previousCellDirection;
   
   public float m_distanceRun=0F;
   public float m_distanceRunBest=0F;
   public float m_playerDist=0F;
   public float m_coinsCollected=0F;
   public float m_coinsCollectedBest=0F;
   public float m_stumble=0F;
   
    private float m_tilt=0.0F;
    private float m_statePorpDistance;//要按百分计算
   
  	 private float m_resetTimer;
     private bool isTurnNow;
     private float inInvTime;
     private float StateInvTime;
     
     private bool isStopCreate=false;
     
     private int nextCellNumber;
     private int playerCellNumber;
     
     int sp=0;
     float fpsSeep;
     
	  private float m_playerRunSpeedNow;
	  private float jumpSpeed;
	  private float timerSpeed; 

    public Vector3 laneOffset;

    public GameObject scoureUIplayer;
	private killerAndRunNumber killerRun;
	public GameObject m_lookObject;
	public GameObject m_lookObjectRight;
	public GameObject m_Stone;

	private float m_playerYaw;
	private bool TrunRun;
	public float playerSpeedNow;
	public bool isBossBattle=false;//true is boss
	public bool isInvincible=false;
	private efficet jiuEf;
	private efficet rouEf;
	private efficet matiEf;
	private efficet booksEf;
	
	public bool isTrfficInvincible;
	public GameObject kmBrand;
	private float bossRunDistance;
	
	public bool BattleBoss=false;//N战boss的条件1
	public bool stateBattleBossKill;
    private bool isStateBoss=false;
	private GameObject battleBossEf;
	private bool fourStone;
	private GameObject m_lookObjectRightPos;
	private float changeSeeTimer;
	private float saveRunAngerSet;
	public bool isAngerUse;
	public float InfoSongValue;
	private playerBlaodScripte playerBlaod;
	private BossCliderSet bossSet;
	private bool isOnePlay;
	/// <summary>
	/// Pool of exactly 16 coins created in Awake. The coins are named GOLD0 to GOLD15 and start
	/// parked at y = -9999.
	/// </summary>
	private List<CoinInfo> m_coinCache;
	private bool isBossUpdateInviebel;
     //------------------Public Setting--------------
    
    private float m_defaultCameraHeight = 0.8F;//摄像机默认高度
    //=========================================	
	  private float m_tileBaseHeightRuin = 0.78F;
      private float m_tileTxHeightRuin = 0.796F;
      private float m_tileBaseHeightBridge = 2.03F;
      private float m_cellSpacing = 18F;
      private float m_coinHeight = 0.78F;
      private float m_playerBaseHeight = 1.02F;
      /// <summary>
      /// 13.5 equals the first speed entry of PercentSettingSpeed ("0,13.5"), the value listed for
      /// distance 0.
      /// </summary>
      private float m_playerRunSpeedStart = 13.5F;
      public float m_playerRunSpeed = 13.5F;
      private float m_PlayerSpeed = 5.5F;
      private float m_playerJump = -1.0F;
      private float m_playerSlide = 8.0F;
      private float jumpVel=20.0F;
      
     
    
      int isChangeTheme=2;//场景切换参数设定1 //场景结束时间设定
      
      private float m_lastTurnDir = -0.5F;	
	  private float JUMPVEL = 20.0F;
      private string m_dieReason = string.Empty;

      private bool isplayer = true;
      private float BossRun = 50F;
      private float Sensit = 1F;
      private bool isBattleEffectsPlay = true;
      private float m_DistTime = 10F;
      private float m_DistTimeState = 10F;
      private soliderPosType m_soliderType = soliderPosType.middle;

     //--------------------------
   

     
   private List<stCell> m_cells = new List<stCell>();
   private List<stCell> m_SoliderCell = new List<stCell>();//特种兵障碍物单独处理
   private List<stCell> m_NewbieGuideTrunCorner = new List<stCell>();//转弯道具时候缓冲的缓冲区
   private List<stCell> m_NewbieGuideJump = new List<stCell>();
   private List<stCell> m_NewbieGuideDuck = new List<stCell>();
   private List<stCell> m_NewbieGuideOffset = new List<stCell>();
   /// <summary>
   /// Awake assigns 5 on both quality branches, so this initializer is replaced by the same value.
   /// </summary>
   private int m_maxCells = 5;
   private int NewBieGuideType = 1;

   
  private float m_playerJumpHight = 2.0F;
  private float m_playerJumpPos = 9.0F;
  private float m_playerGev = 20.0F;
  private float m_playerSal = 10.0F;
  private float collend = 160.0F;
   float timeOut=1.0F;
    
    /// <summary>
    /// This dictionary and the two below have no initializer and are created in Awake; any access
    /// before Awake runs finds null.
    /// </summary>
    private Dictionary<string, GameObject> m_prefabs;

    private Dictionary<int, List<InstanceInfo>> m_createdPrefabs;

    private Dictionary<string, bool> m_prefabsIgnoreCache;

	
	public AudioClip m_splatAudio;
    public AudioClip m_fallAudio;
    public AudioClip m_stumbleAudio;
    public AudioClip m_turnAudio;
    public AudioClip m_jumpAudio;
    public AudioClip w_jumpAudio;
    public AudioClip m_chingAudio;
	public AudioClip m_chingAudio1;
    public AudioSource m_goldCollectSound;
    public AudioClip m_bagAudio;
	public AudioClip m_Waving1;
	public AudioClip m_Waving2;
	public AudioClip w_AttackAudio;
	public AudioClip w_AttackAudio1;
	public AudioClip m_AttackAudio;
	public AudioClip m_AttackAudio1;
   	public AudioClip m_houseSong;
   	public AudioClip StoneDead;
    public AudioClip BridDead;
    public AudioClip m_InvTypStart;
    public AudioClip m_playInjured1;
    public AudioClip m_playInjured2;
    public AudioClip w_playInjured1;
    public AudioClip w_playInjured2;

    public AudioClip m_playDead1;
    public AudioClip m_playDead2;
    public AudioClip w_playDead1;
    public AudioClip w_playDead2;
    
    public AudioClip m_playAttackBoss;
    public AudioClip m_CreateBoss;
    public AudioClip m_BossBattleWin;
    public AudioClip m_InWeaterDead;
    
    public AudioClip m_teshu1;
    public AudioClip m_teshu2;
    public AudioClip m_teshu3;
    
   private bool isPlayingAnm=false;
   
   //神速状态
   private float battleTime;
   private float InjuredTime=0F;//被袭击动画播放 2秒
   private bool isInjured=false;
   private float claerTime=0F;
   
   bool isLeft;
   bool ismat;
   private float m_soliderPosLeft;
   public bool isDead;
	private SmoothFollow sF;//frist camera
    private bool themeChange;
    private float changeTheme;
    private skySmoothFollow skyF;
	public bool isChangeLook;
   	public bool isBossBattleChangeCamera;
   	private GameObject StaterLookObject;
   	private efficet ef;
	public bool Twinkle;//是否无敌
	
	private GameObject m_playerReader;
	private GameObject m_playerReaderWeapons;
	private float swinkTime=0F;
	private float TwinkleTime=2F;
	private bool changeShard=false;
	private bool canCreateTwobroken=true;
	
    private int cellNumStone;//计算多少段单边桥段
	private float changeSeeTimeTwo=0.5F;
	private bool isMen=true;
	public List<Material> newMaterial = new List<Material>();
    //---------------------------
	private string playerName;
	private float swinkTimeTrue=0.08F;//开关速度调整
  
        private bool BossBattle;
      private float BossBattleTime;
      private bool attackBossNow;
   
      private bool ChangeSeeCard=false;
      private bool ChangeSeeTrue;
      private bool ChangeSeeIn;
      private bool ChangeSeeInSet;
      public bool InvincibleChangeSee;
      public bool InvincibleUpdateSpeed;//是否受到速度魔法影响
	
	
	public List<orderKey> expInfo = new List<orderKey>();
	
	private GameObject GetCameraObj;
	public float killkimi=-20F;//刷新数据
    public float injkimi=-20F;//重置次数
	public List<orderKey> CompleteExp = new List<orderKey>();
	
	private float isChangeSeeObjectRunBest;
	private bool isStatePrintRunBest;
	
	private bool isCreateStateChangeSeeCell;
	private int isCreateChangeSeeNum;
	public bool isInvincibleSeePrint;
	//============
	public bool isPlayGameControl=true;
	private bool isClierCellSee;
	//===============
	public bool isBossKiller=false;
	public bool isReTay=false;
    private float CassTime=1.2F;//遭遇Boss时的显示 texte
    
	private GameObject isDidePanelCell;
	private GameObject kimiBar;
	public bool isPlayNewPeper;
	public GameObject BGGoSeeAudio;
	
	private AudioSource BGGoSeeSource;

	private AudioSource playerSource;
	//------------------------------
	private SkinnedMeshRenderer playerMeshRender;
	private SkinnedMeshRenderer playerMeshWapRender;
	private SkinnedMeshRenderer playerMeshTwoRender;
	private CapsuleCollider playerCapsule;
	private kmBrandScripe kmBrandFountion;

	private bool expid13;
	private bool expid14;
	private bool expid15;
	private bool expid2;
	private bool expid5;
	private bool expid8;
	private bool expid11;
	private bool expid19;
	private bool expid20;
	private bool expid21;
	private bool expid24;
	public bool isExpInjured;
	public bool isExpKillEnemy;
	public int Matchless;
	public bool isBeReborn;
	public bool isAngerShock;
	private bool onBeRebornIsBuy;
	private GameObject shuizhaiYan;
	private GameObject chibiYan;
	private GameObject bust;
	private AudioSource m_playHouseRun;
	private bool wWavin;
	private float wavAudioTime;
	private bool isBoom;
	private float boomTime;
	private bool isloading;
	private bool IsNotForWord;
	private bool isBeRebornTime;
	private float beTime;
	public AudioListener mListener;
	public bool isNotUseBeborn;
	private bool isPause;
	public bool isNewBieGuide;
	private bool isCreateNewBieGui;
	public bool isLockUnlock;
	public AudioSource SeeCanCamer;
	public WeiBoKey friends;
	public GameObject m_seeCanCamera;
	private bool isCreateingDeathLine;
	private GameObject DeathFriendsLine;
	private playerCellSet cellSetPlay;
	public bool isDiaoChanUnlock;
	public AudioSource mainSource;
	private GameObject passButtonImg;
	private passButtonOnClick paushbutton;
	public bool isOpenUseBeborn;
	private GameObject rinEf;
	private RiningOffOn rainOff;
	private playNewPlayBloodSee playNewBloodSee;
	private bool isStatePlayRedTime;
	public GameObject mokeDie;
	private bool isTouchPass;
	private float oneTouchX;
	private float oneTouchY;
	private float touchTime;
	private Direction playDirNow;
	private bool isTouchMove;
	public GameObject newStone;
	private bool isCreateFoodNowCell;
	private int m_GetSimpleRandomZhangAiResultInt;
	private bool AndroidCreateUseBeborn;
	private bool isplayDide;
	public bool isNewPlayDide;
	public bool isPassPause;
	public float playGameTime;
	private int playGameCon;
	private float m_lastMousePositionUpdate;
	private bool _UpWardForce;
	private bool _IsLandMine;
	private AudioClip _ClipAudio;
	public List<GameObject> BossAttackList = new List<GameObject>();
	private float TRANSPARENT_TIME_CORRECTION = 2F;
	private float DidedelayTime = 0.9F;
	private float didePlayTime = 0.9F;
	private Vector2 m_lastMousePosition = Vector2.zero;

	/// <summary>
	/// Runs once when the component loads, before any Start. The order matters: counters and
	/// dictionaries are set first, then coins and prefabs are requested, then scene lookups happen,
	/// and the difficulty tables are parsed last.
	/// </summary>
	void Awake()
	{ 
        m_isPreInstanced=false;
        m_preInstanceFlag=1;
        m_preInstanceIndex=0;
        // Publishes this component in the shared static slot before any prefab or scene work.
        m_instance=this;
        // Copies the stored sound volume into TempRunInfo.linshiSond when the level starts.
        TempRunInfo.linshiSond=TempRunInfo.SoundVolume;
        // These dictionaries are created before the first YYGetPrefab or YYInstantiate call below.
        m_prefabs = new Dictionary<string, GameObject>();
        m_createdPrefabs = new Dictionary<int, List<InstanceInfo>>();
        m_prefabsIgnoreCache = new Dictionary<string, bool>();
        TempRunInfo.CurrentCommanndObject=gameObject;
   
    // Precondition: the scene must hold an active object named "passButton". GameObject.Find
    // returns null otherwise, and the GetComponent call on the next line would throw. If that
    // object has no passButtonOnClick, the "as" cast leaves paushbutton null, and onClickHome
    // fails later.
    passButtonImg=GameObject.Find("passButton");
    paushbutton=passButtonImg.GetComponent(typeof(passButtonOnClick)) as passButtonOnClick;
    //------------
	m_coinCache = new List<CoinInfo>();
	 
	 // Fixed pool of 16 coins, all created in one pass so none are instantiated during play by
	 // this loop.
	 for (int i = 0; i < 16; i++)
	 {
		  CoinInfo coinInfo = new CoinInfo();
		  // Each coin starts at y = -9999 so it is out of view until code moves it onto the track.
		  coinInfo.coinCreated = YYInstantiate(YYGetPrefab("public/Prefabs/m_GoldCoin"),new Vector3(0,-9999,0),Quaternion.identity);
		  // Count is read before Add, so the names run GOLD0, GOLD1 … GOLD15 in creation order.
		  coinInfo.coinCreated.name = "GOLD" + m_coinCache.Count.ToString();
		  // Kinematic bodies are not moved by gravity or collisions, so parked coins stay where
		  // they are put. The legacy rigidbody accessor requires the coin prefab to carry a
		  // Rigidbody.
		  coinInfo.coinCreated.rigidbody.isKinematic = true;
		  m_coinCache.Add(coinInfo);
	 }
       
	// Each of these calls throws away its return value, so it runs only for whatever YYGetPrefab
	// does with the path. Paths built from levelName resolve under the current level's folder,
	// while "public/..." paths are shared across levels.
	YYGetPrefab("public/newDeadLine");
    YYGetPrefab(levelName+"/Prefabs/two_Special_ship_highOx");
	YYGetPrefab(levelName+"/Prefabs/m_ITile_ObstacleJump");
	YYGetPrefab(levelName+"/Prefabs/Bridge_ITile_ObstacleJump");
	YYGetPrefab(levelName+"/Prefabs/m_ITile_ObstacleDuck");
	YYGetPrefab(levelName+"/Prefabs/Bridge_ITile_ObstacleDuck");
	YYGetPrefab(levelName+"/Prefabs/two_Bridge_ITile_BrokenHalfOx");
	YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_Two_low");
	YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_higth_low");	
	YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
	YYGetPrefab(levelName+"/Prefabs/two_Bridge_ITile_BrokenOx");
	YYGetPrefab(levelName+"/Prefabs/third_Special_twoRotate");
	YYGetPrefab(levelName+"/Prefabs/third_Special_higth_low");
	YYGetPrefab(levelName+"/Prefabs/third_Special_twoHigth");

	YYGetPrefab(levelName+"/Prefabs/m_hightLowChange");
	YYGetPrefab(levelName+"/Prefabs/m_HideItileBroken");
	
	YYGetPrefab(levelName+"/Prefabs/m_ITileBrokenHalf");
	YYGetPrefab(levelName+"/Prefabs/Bridge_ITileBrokenHalf");
	
	YYGetPrefab(levelName+"/Prefabs/Bridge_HideItileBroken");
	
	
	YYGetPrefab(levelName+"/Prefabs/m_ITileBroken");
	YYGetPrefab(levelName+"/Prefabs/Bridge_ITileBroken");
	
    
	YYGetPrefab(levelName+"/Prefabs/m_ITile");
	YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
	YYGetPrefab(levelName+"/Prefabs/m_LTile");
	YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
	YYGetPrefab(levelName+"/Prefabs/m_TTile");
	YYGetPrefab(levelName+"/Prefabs/m_HideTTile");
	YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");
	YYGetPrefab(levelName+"/Prefabs/m_HideTtileInfo");
    YYGetPrefab(levelName + "/Prefabs/m_Column");
	YYGetPrefab("public/Prefabs/m_GoldCoin");
	YYGetPrefab("public/Prefabs/isBattleKillBossForword");
	YYGetPrefab("public/Prefabs/isBattleKillBossDown");
	YYGetPrefab("public/Prefabs/isBattleKillBossLeft");
	YYGetPrefab("public/Prefabs/isBattleKillBossRight");
	
	YYGetPrefab("public/Prefabs/m_jiu");

	 YYGetPrefab("public/Prefabs/m_chaeken");
	YYGetPrefab("public/Prefabs/m_horstKey");
	YYGetPrefab("public/Prefabs/m_Fraction");
	YYGetPrefab("public/Prefabs/water_splash 1");
	YYGetPrefab(levelName+"/Prefabs/m_Rock1");
    YYGetPrefab(levelName+"/Prefabs/m_Rock2");
    YYGetPrefab(levelName+"/Prefabs/m_Rock3");
    YYGetPrefab(levelName+"/Prefabs/m_Rock4");
	YYGetPrefab(levelName+"/Prefabs/m_Column");
	YYGetPrefab(levelName+"/Prefabs/m_Tree");
	YYGetPrefab(levelName+"/Prefabs/m_Ruin1");
    YYGetPrefab(levelName+"/Prefabs/m_Ruin2");
	
	YYGetPrefab(levelName+"/Prefabs/m_archStone_1");
	YYGetPrefab(levelName+"/Prefabs/m_archStone_2");
	YYGetPrefab(levelName+"/Prefabs/m_archStone_3");
	YYGetPrefab(levelName+"/Prefabs/m_archStone_4");
	YYGetPrefab(levelName+"/Prefabs/m_wood_floating_1");
	YYGetPrefab(levelName+"/Prefabs/m_wood_floating_2");
	YYGetPrefab(levelName+"/Prefabs/m_wood_floating_3");
	YYGetPrefab("public/Prefabs/battleEffects");
	YYGetPrefab("public/Prefabs/m_horstKey");
	YYGetPrefab("public/Prefabs/m_Fraction");
	YYGetPrefab("public/3500Font");
	
	//----------
	Resources.LoadAll("Textures", typeof(Texture2D));
    Resources.LoadAll("Shaders", typeof(Shader));
	
	isloading=true;
	
    // The object named "SeeCanCamera" must exist and carry an AudioSource, because its volume is
    // set from TempRunInfo.MusicVolume right after.
    m_seeCanCamera=GameObject.Find("SeeCanCamera");
    SeeCanCamer=GameObject.Find("SeeCanCamera").GetComponent(typeof(AudioSource)) as AudioSource;

    SeeCanCamer.volume=TempRunInfo.MusicVolume;
    
    // m_bloodLine, scoureUIplayer and kmBrand are public fields and must be assigned in the
    // Inspector. The "as" casts give null when the component is absent.
    playerBlaod=m_bloodLine.GetComponent(typeof(playerBlaodScripte)) as playerBlaodScripte;
    playNewBloodSee=m_bloodLine.GetComponent(typeof(playNewPlayBloodSee)) as playNewPlayBloodSee;
    killerRun = scoureUIplayer.GetComponent(typeof(killerAndRunNumber)) as killerAndRunNumber;
    kmBrandFountion=kmBrand.GetComponent(typeof(kmBrandScripe)) as kmBrandScripe;
    
    //----------------------------------
		GameObject tempObjMusic = GameObject.Find("AudioNow");
        // mainSource is assigned only when the "AudioNow" object is active; otherwise it keeps
        // whatever value it already had.
        if(tempObjMusic.active)
        {
         mainSource = tempObjMusic.GetComponent(typeof(AudioSource))as AudioSource;
        }
   	      SeeCanCamer.volume=TempRunInfo.MusicVolume;
   	      // The newbie guide is on only when the stored NewbieGuide flag is the string "0" and
   	      // this scene's ScenesId is 2. In the else branch isCreateNewBieGui is not touched.
   	      if(TempRunInfo.playerName.NewbieGuide=="0"&&ScenesId==2)
   	      {
         	isNewBieGuide=true;
         	isCreateNewBieGui=true;
          }
        else
        {
         isNewBieGuide=false;
        }
        
        #region "Android Setting"

  // Both quality branches give the same cell count of 5.
  if(PluginInterface.UseQualityHigh()) {
    m_maxCells = 5;
  } else {
    m_maxCells = 5;
  }
     #endregion     
			// Each table gets a new list because readPercentSetting adds to the list it is given
			// and would otherwise add to old entries.
			m_percentSpeed= new List<PercentSetinfo>();
			readPercentSetting(m_percentSpeed,PercentSettingSpeed);
	
			m_percentCorner= new List<PercentSetinfo>();
			readPercentSetting(m_percentCorner,PercentSettingCorner);
	
			m_percentZhangAi= new List<PercentSetinfo>();
			readPercentSetting(m_percentZhangAi,PercentSettingZhangAi);
	
			m_percentDanBianQiaoZhangAi= new List<PercentSetinfo>();
			readPercentSetting(m_percentDanBianQiaoZhangAi,PercentSettingDanBianQiaoZhangAi);
	
			m_percentDanBianQiaoDuan= new List<PercentSetinfo>();
			readPercentSetting(m_percentDanBianQiaoDuan,PercentSettingDanBianQiaoDuan);
	
			m_percentDanBianQiaoChang= new List<PercentSetinfo>();
			readPercentSetting(m_percentDanBianQiaoChang,PercentSettingDanBianQiaoChang);
	
			m_percentShuangZhangAi= new List<PercentSetinfo>();
			readPercentSetting(m_percentShuangZhangAi,PercentSettingShuangZhangAi);
	
			m_percentShuangZhangAiLianTiao= new List<PercentSetinfo>();
			readPercentSetting(m_percentShuangZhangAiLianTiao,PercentSettingShuangZhangAiLianTiao);
	
			m_percentShuangZhangAiDunTiao= new List<PercentSetinfo>();
			readPercentSetting(m_percentShuangZhangAiDunTiao,PercentSettingShuangZhangAiDunTiao);
	
			m_percentShuangZhangAiLianDun= new List<PercentSetinfo>();
			readPercentSetting(m_percentShuangZhangAiLianDun,PercentSettingShuangZhangAiLianDun);	
	}
	//create food
	private int m_foodStored = 0;
	/// <summary>
	/// These food fields are private, so their initial values come from these initializers, which
	/// C# runs before Awake; being declared after Awake has no effect.
	/// </summary>
	private float m_nextDistanceFoodStep = 500;
	private int m_nextDistanceFoodStore = 500;
	private int m_nextDistanceFoodFinally = 400;
	/// <summary>
	/// These ten strings are public, so Awake parses whatever values are stored on the component in
	/// the Inspector, which can differ from the defaults written here. Each must follow the
	/// "int,float" pairs-separated-by-';' format that readPercentSetting expects.
	/// </summary>
	public string PercentSettingSpeed="0,13.5;500,15;2000,16.5;4000,18;7000,19.5;10000,21;15000,22.5";
	public string PercentSettingCorner="0,20;500,25;2000,27;3000,30";
	public string PercentSettingZhangAi="0,70;500,75;2000,77;3000,80";
	public string PercentSettingDanBianQiaoZhangAi="0,5;500,10;1000,15;2000,20;3000,25;4000,30;7000,33;10000,35";
	public string PercentSettingDanBianQiaoDuan="0,95;500,90;1000,85;2000,80;3000,75;4000,70;7000,65;10000,60";
	public string PercentSettingDanBianQiaoChang="0,5;500,10;1000,15;2000,20;3000,25;4000,30;7000,35;10000,40";
	public string PercentSettingShuangZhangAi="0,5;500,10;2000,20;3000,25;5000,30;7000,40;10000,50;15000,60;20000,70";
	public string PercentSettingShuangZhangAiLianTiao="0,70;2000,50;5000,40;7000,38;10000,35;15000,34";
	public string PercentSettingShuangZhangAiDunTiao="0,25;2000,40;7000,38;10000,35;15000,34";
	public string PercentSettingShuangZhangAiLianDun="0,5;2000,10;5000,20;7000,24;10000,30;15000,32";
	
	/// <summary>
	/// Parses "distance,percent;distance,percent…" into setinfo. Distance is an int; percent is a
	/// float read with the invariant culture, so "13.5" parses the same on every device locale. The
	/// first pair is appended and each later pair is inserted at index 0. For example,
	/// "0,20;500,25;2000,27;3000,30" becomes [3000→30, 2000→27, 500→25, 0→20]. An empty segment,
	/// such as one left by a trailing ';', makes int.Parse throw a FormatException. A segment
	/// without a comma makes the [1] index throw.
	/// </summary>
	void readPercentSetting(List<PercentSetinfo> setinfo,string setString)
	{
		//解析难度提升数据结构
		string[] percentString=setString.Split(";".ToCharArray());
		for(int i=0;i<percentString.Length;i++)
		{
			string[] percentChildString=percentString[i].Split(",".ToCharArray());
			PercentSetinfo newInfo=new PercentSetinfo();
			newInfo.distance=int.Parse(percentChildString[0]);
			newInfo.percent=float.Parse(percentChildString[1], System.Globalization.CultureInfo.InvariantCulture);
			// On an empty list Add and Insert(0) give the same result; the reversal comes from
			// inserting every later pair at the front.
			if(setinfo.Count==0)
			setinfo.Add(newInfo);
			else
			setinfo.Insert(0,newInfo);
		}
	
	}
	
	//-----------------------
	private void OnDestroy()
	{
	 // Teardown here is only TempRunInfo.CloseLoadInfo; OnApplicationPause also calls this method
	 // directly, so that cleanup can run more than once.
	 TempRunInfo.CloseLoadInfo();
	}
	//----------------
	void onClickHome()
	{
	 // Forwards to the pause button's handler and depends on paushbutton having been found in
	 // Awake.
	 paushbutton.onClickPass();
	}
	/// <summary>
	/// Unity passes true when the application is paused and false when it resumes, whatever this
	/// parameter is called. When the value is false and the player is alive, the pause handler runs
	/// unless time is already stopped (timeScale 0). In every other case, including the pause
	/// notification itself and any call while dead, OnDestroy's cleanup runs.
	/// </summary>
	public void OnApplicationPause(bool focus)
	{
	 if(!focus&&isDead==false)
	 {
	    // Skipping when timeScale is 0 avoids calling onClickPass again while the game is already
	    // halted.
	    if(Time.timeScale!=0)
         onClickHome();
	 }
	 else
	 {
	    OnDestroy();
	 }
	}

    
}
