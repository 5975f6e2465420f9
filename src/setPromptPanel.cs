/*
 * Slides three portrait sub-panels of a prompt panel left into view and out again. Start registers
 * the object in TempRunInfo under a slot chosen by panelType, then deactivates it. The play
 * methods only raise flags, and Update moves each flagged panel until it reaches its stop point.
 */
using UnityEngine;

public class setPromptPanel : MonoBehaviour {
	public int panelType = 1;
	
	public GameObject onePanelPor;
	
	public GameObject twoPanelPor;
	
	public GameObject diaochanPanelPor;
	
	private bool isPlayOneIn;
	
	private bool isPlayOneOut;
	
	private bool isPlayTwoIn;
	
	private bool isPlayTwoOut;
	
	private bool isPlayDiaoChan;
	
	private bool isPlayDiaoChanOut;
	
	private csTempleRun csToo;
	
	private bool isShowDide;

	// Use this for initialization
	void Start () {
		// Type 1 becomes TempRunInfo.NotyetUnlock. Any other type becomes LockUnlock and also
		// looks up the csTempleRun on prefab_TempleRun; csToo is set only in this branch.
		if(panelType == 1){
			TempRunInfo.NotyetUnlock = gameObject;
		}
		else{
			csToo =(csTempleRun) GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
			TempRunInfo.LockUnlock = gameObject;
		}
		NGUITools.SetActive(gameObject,false);
	}
	
	public void LockScene(){
		if(TempRunInfo.pause)
			TempRunInfo.pause.OpenSunPanel();
	}
	
	public void androidCallBackClick(){
			if(panelType == 1){
		GameObject.Find("casfoo").GetComponent<playGame>().CloseNotYetUnLockPlay();
		}
	}
	
	
	public void playOnePanelPor(){
		isPlayOneIn = true;
	}
	
	public void playOneOutPanel(){
		isPlayOneOut = true;
	}
	
	public void playTwoPanelPor(){
		isPlayTwoIn = true;
	}
	
	public void playTwoOutPanel(){
		isPlayTwoOut = true;
	}
	
	public void playDiaoChanPanelPor(){
		isPlayDiaoChan = true;
	}
	
	public void playDiaoChanPanelOut(){
		isPlayDiaoChanOut = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Panels move left at 8 units per second in their own space until local x reaches 0 (in)
		// or -600 (out), then snap there and clear their flag. Both directions move left, so a
		// panel enters from the right and leaves on the left.
		if(isPlayOneIn){
			onePanelPor.transform.Translate(Vector3.left*8*Time.deltaTime);
			if(onePanelPor.transform.localPosition.x <= 0f){
				onePanelPor.transform.localPosition = Vector3.zero;
				isPlayOneIn = false;
			}
		}
		
		if(isPlayOneOut){
			onePanelPor.transform.Translate(Vector3.left*8*Time.deltaTime);
			if(onePanelPor.transform.localPosition.x <= -600f){
				onePanelPor.transform.localPosition = new Vector3(-600,0,0);
				isPlayOneOut = false;
				
			}
		}
		
		if(isPlayTwoIn){
			twoPanelPor.transform.Translate(Vector3.left*8*Time.deltaTime);
			if(twoPanelPor.transform.localPosition.x <= 0f){
				twoPanelPor.transform.localPosition = Vector3.zero;
				isPlayTwoIn = false;
			}
		}
		
		if(isPlayTwoOut){
			twoPanelPor.transform.Translate(Vector3.left*8*Time.deltaTime);
			if(twoPanelPor.transform.localPosition.x <= -600f){
				twoPanelPor.transform.localPosition = new Vector3(-600,0,0);
				isPlayTwoOut = false;
				
				// When the second panel finishes leaving, the third starts sliding in if csToo
				// reports it unlocked.
				if(csToo.isDiaoChanUnlock){
					isPlayDiaoChan = true;
				}
				
			}
		}
		
		if(isPlayDiaoChan){
			diaochanPanelPor.transform.Translate(Vector3.left*8*Time.deltaTime);
			if(diaochanPanelPor.transform.localPosition.x <= 0f){
				diaochanPanelPor.transform.localPosition = Vector3.zero;
				isPlayDiaoChan = false;
			}
		}
		
		if(isPlayDiaoChanOut){
			diaochanPanelPor.transform.Translate(Vector3.left*8*Time.deltaTime);
			
			if(diaochanPanelPor.transform.localPosition.x <= -600f){
				diaochanPanelPor.transform.localPosition = new Vector3(-600,0,0);
				isPlayDiaoChanOut = false;
				
			}
			
		}
		
		// panelType is tested first because csToo exists only for other types. Once the player is
		// dead in a friend challenge and no slide is running, isShowDide is set and stays set.
		if(panelType!= 1 && csToo.isDead && !isShowDide && TempRunInfo.isChallengeFriend){
			if(!isPlayOneIn && !isPlayOneOut && !isPlayTwoIn && !isPlayTwoOut && !isPlayDiaoChan && !isPlayDiaoChanOut){
				isShowDide = true;
			}
			
		}
		
	}
}
