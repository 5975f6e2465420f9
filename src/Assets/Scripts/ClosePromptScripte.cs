/*
 * Runs a two-button confirmation prompt and acts on the user's choice. UpdateChangePanel stores an
 * id, price and type, copies a title and body from the label fields, and places the OK button. In
 * most cases it also sets the event masks of the ViewCar and MainCar UICameras to zero, so the
 * views behind the prompt stop taking input. onClickPass then acts on the stored type, while
 * onClickChildMouse closes the prompt, restoring the masks saved in Awake or handing control back
 * to another panel. Awake must run before either restore, and UpdateChangePanel before the clicks,
 * because both click handlers read Okid and Oktype.
 */
using UnityEngine;
using System;
public class ClosePromptScripte : MonoBehaviour {
	public UILabel qianghua;
	public UILabel xiaohaopin;
	public UILabel juese;
	public UILabel qianghuaTxt;
	public UILabel xiaohaopinTxt;
	public UILabel jueseTxt;
	public UILabel myTitle;
	public UILabel myText;
	public UILabel Erroe;
	public UILabel jueseErroe;
	public UILabel shangxianErro;
	public string ClosePlayTitle;
	public string ClosePlayStater;
	public GameObject OkButton;
	public GameObject CloseButton;
	/// <summary>
	/// Set by UpdateChangePanel. -1 marks the error prompt, which has only an OK button; id 0 with
	/// type 4 marks the exit prompt.
	/// </summary>
	private int Okid;
	private int myprice;
	/// <summary>
	/// 0 means buy and 4 means exit. For the error prompt it is forced to -1, so onClickPass
	/// reaches its Okid==-1 branch.
	/// </summary>
	private int Oktype;
	public GameObject mainPanel;
	private GameObject kosePanel;
	private Vector3 okpor;
	private Vector3 closepor;
	public GameObject ViewCar;
	public GameObject MainCar;
	public MainPanel ClickeExit;
	/// <summary>
	/// Original event masks, captured in Awake before any prompt zeroes them; every restore writes
	/// these back.
	/// </summary>
	private int VewCarValue;
	private int MainCarValue;
	void Awake()
	{
		// Must be read before UpdateChangePanel can set the masks to 0, otherwise the restored
		// values would be 0.
		VewCarValue=this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value;
		MainCarValue=this.MainCar.GetComponent<UICamera>().eventReceiverMask.value;
		// If a prompt is already registered in the first slot, this instance takes the second
		// slot, which onClickChildMouse clears.
		if(TempRunInfo.AndroidChangeHeroPrompt!=null)
		{
			TempRunInfo.AndroidChangeHeroPrompt2=gameObject;
		}else
		{
			TempRunInfo.AndroidChangeHeroPrompt=gameObject;
		}
	}


	public void UpdateChangePanel (int id,int price,int type)
	{
		TempRunInfo.CurrentCommanndObject=gameObject;
		Okid=id;
		myprice=price;
		Oktype=type;		
		// Input behind the prompt is blocked by zeroing both masks. It is left alone when casfoo's
		// hero selection is open. Outside casfoo, the exit prompt (id 0, type 4) calls
		// MainPanel.OnClickPassMy instead of zeroing the masks.
		if(TempRunInfo.isMainObject!=null)
		{
			if(TempRunInfo.isMainObject.name=="casfoo")
			{
				if(TempRunInfo.isMainObject.GetComponent<playGame>().isSelecteHeroOpen)
				{

				}else
				{
					this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=0;
					this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=0;
				}
			}else
			{
				if(Okid==0 && Oktype==4)
				{
					GameObject.Find("TempRunState").GetComponent<MainPanel>().OnClickPassMy();
				}else
				{
					this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=0;
					this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=0;
				}
			}
		}else
		{
			if(Okid==0 && Oktype==4)
			{
				GameObject.Find("TempRunState").GetComponent<MainPanel>().OnClickPassMy();
			}else
			{
				this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=0;
				this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=0;
			}
		}
		// Error prompt: Close is hidden and OK is centred at x 0. Type 3 uses shangxianErro under
		// the xiaohaopin title; every other type uses jueseErroe under juese.
		if(id==(-1))
		{
			NGUITools.SetActive( CloseButton, false);
			OkButton.transform.localPosition=new Vector3(0,-75.5f,0);
			if(type!=3)
			{
				this.myText.text=jueseErroe.text;
				this.myTitle.text=juese.text;
			}else
			{
				this.myText.text=shangxianErro.text;
				this.myTitle.text=xiaohaopin.text;
			}
			// Reset so that onClickPass skips the buy and exit branches and only closes the
			// prompt.
			Oktype=-1;
		}else
		{
			// Other ids put OK at x -97, to the left of the Close button.
			OkButton.transform.localPosition=new Vector3(-97,-75.5f,0);
		}
		// The id range picks the title: 1-5 qianghua, 6-7 xiaohaopin, 8-15 juese. The body is the
		// matching Txt label for type 0, and Erroe for any other type. For example, id 6 with type
		// 0 gives xiaohaopinTxt under xiaohaopin. Other ids keep the text set earlier.
		if(id>0 && id<=5)
		{
			if(type==0)
			{
				this.myText.text=qianghuaTxt.text;
			}else
			{
				this.myText.text=Erroe.text;
			}
			this.myTitle.text=qianghua.text;
		}else if (id>5 && id<=7)
		{
			if(type==0)
			{
				this.myText.text=xiaohaopinTxt.text;	
			}else
			{
				this.myText.text=Erroe.text;
			}
			this.myTitle.text=xiaohaopin.text;
		}else if (id>7 && id<=15)
		{
			if(type==0)
			{
				this.myText.text=jueseTxt.text;	
			}else
			{
				this.myText.text=Erroe.text;
			}
			this.myTitle.text=juese.text;
		}

		// With CMCC_CLOSE_WEIBO set, Close is shown again and OK moves left, even for id -1. Only
		// a body equal to Erroe's text brings back the single centred OK.
		if(TempRunInfo.CMCC_CLOSE_WEIBO)
		{
			NGUITools.SetActive( CloseButton, true);
			OkButton.transform.localPosition=new Vector3(-97,-75.5f,0);
			if(myText.text.Equals(Erroe.text))
			{
				NGUITools.SetActive( CloseButton, false);
				OkButton.transform.localPosition=new Vector3(0,OkButton.transform.localPosition.y,OkButton.transform.localPosition.z);
			}
		}
		// Runs last, so the exit texts override anything chosen above.
		if(id==0 && type==4)
		{
			this.myText.text=ClosePlayStater;
			this.myTitle.text=ClosePlayTitle;
		}
	}
	public void androidCallBackClick()
	{
		onClickChildMouse();
	}
	public void onClickPass()
	{
		// Input is restored before any branch, including the branches that open further panels.
		this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=VewCarValue;
		this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=MainCarValue;
		// Type 0 records the purchase of Okid at myprice in TempRunInfo, then lets the shop window
		// finish the buy.
		if(Oktype==0)
		{
			TempRunInfo.UpdateBuyPorpShop(Okid,myprice);
			mainPanel.GetComponent<shopWindowScripte>().onClickBuyOver();

		}else if (Oktype==4)
		{
			ClickeExit.OnClickeExit();
		}
		else
		{
			// Error prompt: restores the two-button layout for the next use, then closes.
			if(Okid==-1)
			{
				OkButton.transform.localPosition=new Vector3(-97,-75.5f,0);
				NGUITools.SetActive(CloseButton,true);
				onClickChildMouse();
			}else
			{				
				// Any other type closes the shop child panel and then goes to OnClickGoRmbShop,
				// unless one of the early returns below fires first.
				mainPanel.GetComponent<shopWindowScripte>().onClickChild();
				if(TempRunInfo.isMainObject!=null && TempRunInfo.isMainObject.name=="casfoo")
				{
					// While casfoo's hero selection is open, three cases each spawn a prefab
					// panel, close the prompt and return before the shop: the test flag, the
					// MODO_NOT_RAMCARD network type, or a game that is not activated.
					if(TempRunInfo.isMainObject.GetComponent<playGame>().isSelecteHeroOpen==true)
					{
						if(TempRunInfo.isSamsungTest)
						{
							// The type is written to the loaded prefab before Instantiate, so the
							// clone starts with type 2.
							GameObject _androidingLogin = (GameObject)Resources.Load("public/AndroidNotRamCord") as GameObject;														
							_androidingLogin.GetComponent<CloseNoRamCard>().type=2;
							_androidingLogin.GetComponent<CloseNoRamCard>().init();							
							GameObject _prfabAndroidingLogin = (GameObject)Instantiate (_androidingLogin);
							onClickChildMouse();
							return;
						}
						int Netmodo=PluginInterface.GetNetworkType();
						if(Netmodo== TempRunInfo.MODO_NOT_RAMCARD)
						{
							GameObject _androidingLogin = (GameObject)Resources.Load("public/AndroidNotRamCord") as GameObject;

							_androidingLogin.GetComponent<CloseNoRamCard>().type=1;
							_androidingLogin.GetComponent<CloseNoRamCard>().init();							
							GameObject _prfabAndroidingLogin = (GameObject)Instantiate (_androidingLogin);
							onClickChildMouse();
							return;
						}

							
												
						
						// Network type 0 activates the game directly. Any other type reopens the
						// hero panel and spawns UpdateVersion with panel type 2 and game type 2.
						if(!TempRunInfo.isGameActivate)
						{
							int netmode=PluginInterface.GetNetworkType();
							if(netmode==0)
							{
								TempRunInfo.gameActivate();
								onClickChildMouse();
							}else
							{
								GameObject.Find("playGameCon(Clone)/selectePlayer").GetComponent<selecteHero>().OpenHeroPanelEvent();
								GameObject _xxxxz = (GameObject)Resources.Load ("public/UpdateVersion") as GameObject;
								_xxxxz.GetComponent<UpdateVersionScripte>().panelType=2;
								int _gameTYpe=2;
								_xxxxz.GetComponent<UpdateVersionScripte>().androidGameActivate(_gameTYpe);
								GameObject _prfabxxxxz= (GameObject)Instantiate (_xxxxz);
								onClickChildMouse();
							}
							return;
						}

					}
					
				}
				mainPanel.GetComponent<shopWindowScripte>().OnClickGoRmbShop();
			}
		}
	}
	/// <summary>
	/// Closes the prompt. On casfoo with hero selection open, it reopens the hero panel (except for
	/// type 4) and hides AndroidHeroPromptNoMoney. Outside casfoo, the exit prompt calls
	/// OnClosePassMy. Every other case restores both masks and closes the shop child panel.
	/// </summary>
	public void onClickChildMouse()
	{
		// Only the second slot is cleared; the first slot keeps its reference.
		if(TempRunInfo.AndroidChangeHeroPrompt2!=null)
		{
			TempRunInfo.AndroidChangeHeroPrompt2=null;
		}
		if(TempRunInfo.isMainObject!=null)
		{
			if(TempRunInfo.isMainObject.name=="casfoo")
			{
				if(TempRunInfo.isMainObject.GetComponent<playGame>().isSelecteHeroOpen)
				{
					if(Oktype!=4)
					{
					GameObject.Find("playGameCon(Clone)/selectePlayer").GetComponent<selecteHero>().OpenHeroPanelEvent();
					}
					NGUITools.SetActive(TempRunInfo.AndroidHeroPromptNoMoney,false);
				}else
				{
					this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=VewCarValue;
					this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=MainCarValue;
					mainPanel.GetComponent<shopWindowScripte>().onClickChild();
				}
			}else
			{
				if(Okid==0 && Oktype==4)
				{
					GameObject.Find("TempRunState").GetComponent<MainPanel>().OnClosePassMy();
					NGUITools.SetActive(TempRunInfo.AndroidHeroPromptNoMoney,false);
				}else
				{
					this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=VewCarValue;
					this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=MainCarValue;
					mainPanel.GetComponent<shopWindowScripte>().onClickChild();
				}
			}
		}else
		{
			if(Okid==0 && Oktype==4)
			{
				GameObject.Find("TempRunState").GetComponent<MainPanel>().OnClosePassMy();
				NGUITools.SetActive(TempRunInfo.AndroidHeroPromptNoMoney,false);
			}else
			{
				this.ViewCar.GetComponent<UICamera>().eventReceiverMask.value=VewCarValue;
				this.MainCar.GetComponent<UICamera>().eventReceiverMask.value=MainCarValue;
				mainPanel.GetComponent<shopWindowScripte>().onClickChild();
			}
		}
	}



}
