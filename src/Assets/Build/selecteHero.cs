/*
 * Controls the hero selection panel. Start registers the object as TempRunInfo.playerSelecteRole,
 * caches the event masks of four UI cameras and deactivates the object; Close and
 * OpenHeroPanelEvent then switch input on those cameras off and back on. OnclickUpdateHero
 * refreshes each hero image from TempRunInfo.hero flags, tells the playGame component on playState
 * to open selection, and starts a 0.2 s timer. When it expires, Update hides the arrows and menu
 * buttons. cellBackeHeroPanel reverses this and starts a 0.1 s timer after which Update
 * deactivates the panel.
 */
using UnityEngine;

public class selecteHero : MonoBehaviour {
	public GameObject heroBgColor;
	public bool isSelecteHero;
	public GameObject heroPanel;
	private float timestater;
	private bool isCellBackePanel;
	public GameObject AttackPanelButton;
	public GameObject playState;
	public GameObject rightButton;
	public GameObject LeftButton;

	public GameObject stateButton;

	public GameObject TachTrue;

	public GameObject cellBackeButton;

	public GameObject shopButton;

    public GameObject heroImageOne;
    public GameObject heroImageTwo;
    public GameObject heroImageThree;
    public GameObject heroImageFour;
    public GameObject heroImageFive;
    public GameObject heroImageSix;
    public GameObject heroImageSeven;
    public GameObject heroImageEight;
    public GameObject heroImageNine;


   
	public bool changeSee;

	public GameObject target;
    public string moneyCell;
	public Camera thisCamera;
	public Camera ClickCamera;
	int cameraEvent;
	int ClickCameraEvent;
	
	public  string functionName;

	public Camera leftCameraPos;
	public Camera RightCameraPos;
	int leftCameraEvent;
	int RightCameraEvent;

	/// <summary>
	/// Countdowns in seconds, decremented in Update. Zero means idle.
	/// </summary>
	float clierButtonTime;
	float closeTime;
	void Start () {
		TempRunInfo.playerSelecteRole = this.gameObject;
		// These cached masks are what OpenHeroPanelEvent restores. Until Start has run they hold
		// 0, so opening earlier would leave the cameras without input.
		cameraEvent = thisCamera.GetComponent<UICamera>().eventReceiverMask.value;
		ClickCameraEvent = ClickCamera.GetComponent<UICamera>().eventReceiverMask.value;
		leftCameraEvent = leftCameraPos.GetComponent<UICamera>().eventReceiverMask.value;
		RightCameraEvent = RightCameraPos.GetComponent<UICamera>().eventReceiverMask.value;

		// Deactivates itself only after the masks are cached, so the panel starts hidden.
		NGUITools.SetActive (this.gameObject, false);
	}

	public void CloseHeroPanelEvent(){
		// A mask of 0 selects no layer, so these cameras stop delivering UI events until
		// OpenHeroPanelEvent restores the cached values.
		thisCamera.GetComponent<UICamera>().eventReceiverMask.value = 0;
		ClickCamera.GetComponent<UICamera> ().eventReceiverMask.value = 0;
		
		leftCameraPos.GetComponent<UICamera>().eventReceiverMask.value = 0;
		RightCameraPos.GetComponent<UICamera>().eventReceiverMask.value = 0;
	}
	public void OpenHeroPanelEvent(){
		thisCamera.GetComponent<UICamera>().eventReceiverMask.value = cameraEvent;
		ClickCamera.GetComponent<UICamera> ().eventReceiverMask.value = ClickCameraEvent;
		leftCameraPos.GetComponent<UICamera>().eventReceiverMask.value = leftCameraEvent;
		RightCameraPos.GetComponent<UICamera>().eventReceiverMask.value = RightCameraEvent;

		// Also marks this object as TempRunInfo.CurrentCommanndObject, as OnclickUpdateHero does.
		TempRunInfo.CurrentCommanndObject = this.gameObject;
	}
	void Update () {
	
	// Deferred deactivation. Clamping to 0 after crossing zero makes the deactivation run once.
	if (closeTime > 0f) {
			closeTime-=Time.deltaTime;
			if(closeTime <= 0f)
			{
				closeTime=0;
				NGUITools.SetActive (this.gameObject, false);
			}
		}


	if (clierButtonTime > 0f) {
			clierButtonTime-=Time.deltaTime;
			if(clierButtonTime <= 0f)
			{
				clierButtonTime=0;
				// Runs once, 0.2 s after OnclickUpdateHero: hides the playGame arrows and the four
				// menu buttons.
				playState.GetComponent<playGame>().HideRightLeft();

				NGUITools.SetActive (stateButton, false);
				NGUITools.SetActive (cellBackeButton, false);
				NGUITools.SetActive (shopButton, false);
				NGUITools.SetActive (AttackPanelButton, false);
			}
		}
	}
	public void updatePlayerType(int type){
		heroPanel.GetComponent<SelectePlayer3DSence> ().UpdatePlayerType (type);
	}
	public void OnclickUpdateHero(){
		TempRunInfo.CurrentCommanndObject = this.gameObject;

        // For each slot, a flag of "1" calls ClierRoleExp; otherwise CreatePlayerExplanation is
        // called with the number and string given. heroImageOne has no else branch. heroImageTwo
        // reads heroThree, and heroImageThree reads heroTwo.
        if (TempRunInfo.hero.heroOne == "1")
        {
            heroImageOne.GetComponent<updatePlayerRole>().ClierRoleExp();
        }
        if (TempRunInfo.hero.heroThree == "1" )
        {
            heroImageTwo.GetComponent<updatePlayerRole>().ClierRoleExp();
        }
        else
        {
            heroImageTwo.GetComponent<updatePlayerRole>().CreatePlayerExplanation(1,"5000");
        }

        if (TempRunInfo.hero.heroTwo == "1" )
        {
            heroImageThree.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageThree.GetComponent<updatePlayerRole>().CreatePlayerExplanation(2,"0");
        }

        if (TempRunInfo.hero.heroFour == "1" )
        {
            heroImageFour.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageFour.GetComponent<updatePlayerRole>().CreatePlayerExplanation(1,"8000");
        }
        
        if (TempRunInfo.hero.heroFive == "1" )
        {
            heroImageFive.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageFive.GetComponent<updatePlayerRole>().CreatePlayerExplanation(2, "0");
        }

        if (TempRunInfo.hero.heroSix == "1" )
        {
            heroImageSix.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageSix.GetComponent<updatePlayerRole>().CreatePlayerExplanation(1,"8000");
        }

        if (TempRunInfo.hero.heroSeven == "1" )
        {
            heroImageSeven.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageSeven.GetComponent<updatePlayerRole>().CreatePlayerExplanation(2,"0");
        }

        if (TempRunInfo.hero.heroEight == "1" )
        {
            heroImageEight.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageEight.GetComponent<updatePlayerRole>().CreatePlayerExplanation(2, "0");
        }
        if (TempRunInfo.hero.heroNine == "1" )
        {
            heroImageNine.GetComponent<updatePlayerRole>().ClierRoleExp();
        }else
        {
            heroImageNine.GetComponent<updatePlayerRole>().CreatePlayerExplanation(1,"12000");
        }
      
		// Sets the local flag and playGame's flag before asking playGame to open the selection.
		isSelecteHero = true;
		playState.GetComponent<playGame> ().isSelecteHeroOpen = true;
		playState.GetComponent<playGame>().openSelecteHero();

		// Starts the 0.2 s delay before Update hides the buttons.
		clierButtonTime = 0.2f;
		
	// Forwards type 2 to the SelectePlayer3DSence on heroPanel.
	updatePlayerType (2);
	}
	public void androidCallBackClick(){
		// The back callback takes the same path as the close button.
		cellBackeHeroPanel();
	}
	public void cellBackeHeroPanel(){
		
		NGUITools.SetActive (stateButton, true);
		NGUITools.SetActive (cellBackeButton, true);
		NGUITools.SetActive (shopButton, true);
		// AttackPanelButton is shown again only while that TempRunInfo flag is false; the other
		// three buttons always come back.
		if (!TempRunInfo.CMCC_CLOSE_WEIBO) {
						NGUITools.SetActive (AttackPanelButton, true);
				}
		playState.GetComponent<playGame> ().isSelecteHeroOpen = false;

		playState.GetComponent<playGame> ().DisplayRightLeft ();

		playState.GetComponent<playGame>().CloseSelecteHero();

		TempRunInfo.isSelectPlayerOpen = false;
		// Deactivation of the panel waits 0.1 s, after the playGame calls above have run.
		closeTime = 0.1f;
	}
	
	
	void Send()
	{
		
		// Does nothing without a method name. When no target is set, this object is used.
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = this.gameObject;
		
		// The result includes target itself, so the root also receives the message.
		Transform[] array = target.GetComponentsInChildren<Transform>();
		
		for (int i = 0, imax = array.Length; i < imax; ++i)
		{
			Transform t = array[i];
			// Passes this object as the argument. DontRequireReceiver lets objects without a
			// matching method be skipped silently.
			t.gameObject.SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}


}
