/*
 * Builds a four-row friend challenge panel from TempRunInfo.FriendSurpassed and launches the
 * chosen scene. Start sorts friends into four lists by scoreGroup, then fills the rows from each
 * group with random picks. When OpenTypeMap is set, it uses only the matching group, and it gives
 * any row still empty a placeholder. Each row calls OnClickAttackFriends with its scene index.
 * That method sends a game that is not activated to a notice or activation prefab; otherwise it
 * records the scene id, clears the object lists and loads the level through AutoGCController.GC
 * and onGCComplete. OnClickClose hands control back to MainPanel or casfoo.
 */
using UnityEngine;
using System.Collections.Generic;
using JalriTo.Board;
using JalriTo.Board.Database;
public class CreateAttackPanelScripte : MonoBehaviour {
	public GameObject itemListOne;
	public GameObject itemListTwo;
	public GameObject itemListThree;
	public GameObject itemListFour;
	/// <summary>
	/// Friends grouped by scoreGroup 0-3. An entry is removed once it fills a row, so each friend
	/// appears at most once.
	/// </summary>
	public List<FriendAttackInfo> oneList= new List<FriendAttackInfo> ();

	public List<FriendAttackInfo> twoList= new List<FriendAttackInfo>();
	
	public List<FriendAttackInfo> threeList= new List<FriendAttackInfo>();
	
	public List<FriendAttackInfo> fourList= new List<FriendAttackInfo>();

	/// <summary>
	/// -1 shows every group. Otherwise only group map-1 is shown, which Start sets when the panel
	/// is opened through onClickAttackFriend.
	/// </summary>
	public int OpenTypeMap=-1;
	/// <summary>
	/// Row-filled flags; any row still false after all four groups gets the placeholder.
	/// </summary>
	bool itemOneCreate;
	bool itemTwoCreate;
	bool itemThreeCreate;
	bool itemFourCreate;
	/// <summary>
	/// Looked up on the first OnClickClose and cached for later calls.
	/// </summary>
	playGame play;
	MainPanel main;
	// Use this for initialization
	void Start () {
		main=(MainPanel)GameObject.Find("TempRunState").GetComponent(typeof (MainPanel));
		TempRunInfo.CurrentCommanndObject=gameObject;
		if(TempRunInfo.onClickAttackFriend)
		{
		OpenTypeMap=selecteUseringmap.map-1;
		}

		TempRunInfo.AttackFriendPanel=gameObject;
		// A friend whose scoreGroup is outside 0-3 goes into no list and is never shown.
		for(int i=0;i<TempRunInfo.FriendSurpassed.Count;i++)
		{
			FriendAttackInfo tempInfo=TempRunInfo.FriendSurpassed[i];
			if(tempInfo.scoreGroup==0)
			{
				oneList.Add(tempInfo);
			}
			if(tempInfo.scoreGroup==1)
			{
				twoList.Add(tempInfo);
			}
			if(tempInfo.scoreGroup==2)
			{
				threeList.Add(tempInfo);
			}
			if(tempInfo.scoreGroup==3)
			{
				fourList.Add(tempInfo);
			}
		}
		UnityEngine.Debug.Log("oneListCount"+oneList.Count);
		if(oneList.Count>0)
		{
			// Group 0 fills rows one to four in order, each with a random remaining friend. For
			// example, three friends fill rows one to three and leave row four for later groups.
			if (OpenTypeMap==-1 || OpenTypeMap==0) {
			int randOne=UnityEngine.Random.Range(0,oneList.Count);
			itemListOne.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(0,oneList[randOne]);
			oneList.RemoveAt(randOne);
			itemOneCreate=true;
			
			if(oneList.Count>0)
			{
				int randTwo=UnityEngine.Random.Range(0,oneList.Count);
				itemListTwo.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(0,oneList[randTwo]);
				oneList.RemoveAt(randTwo);
				itemTwoCreate=true;
			}
			if(oneList.Count>0)
			{
				int thirdOne=UnityEngine.Random.Range(0,oneList.Count);

				itemListThree.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(0,oneList[thirdOne]);
				oneList.RemoveAt(thirdOne);
				itemThreeCreate=true;
			}
			if(oneList.Count>0)
			{
				int fourOne=UnityEngine.Random.Range(0,oneList.Count);
				itemListFour.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(0,oneList[fourOne]);
				oneList.RemoveAt(fourOne);
				itemFourCreate=true;
			}
			
			}
		}
		if(twoList.Count>0)
		{
			if (OpenTypeMap==-1 || OpenTypeMap==1) {
			// Group 1 fills row one only if it is empty. Rows two to four take group 1 friends
			// whenever any remain, even if group 0 already filled them.
			if(!itemOneCreate)
			{
				int randOne=UnityEngine.Random.Range(0,twoList.Count);
				itemListOne.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(1,twoList[randOne]);
				twoList.RemoveAt(randOne);
				itemOneCreate=true;
			}
			if(twoList.Count>0)
			{
				int randTwo=UnityEngine.Random.Range(0,twoList.Count);
				itemListTwo.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(1,twoList[randTwo]);
				twoList.RemoveAt(randTwo);
				itemTwoCreate=true;
			}
			if(twoList.Count>0)
			{
				int thirdOne=UnityEngine.Random.Range(0,twoList.Count);
				itemListThree.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(1,twoList[thirdOne]);
				twoList.RemoveAt(thirdOne);
				itemThreeCreate=true;
			}
			if(twoList.Count>0)
			{
				int fourOne=UnityEngine.Random.Range(0,twoList.Count);
				itemListFour.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(1,twoList[fourOne]);
				twoList.RemoveAt(fourOne);
				itemFourCreate=true;
			}
			}
		}
		if(threeList.Count>0)
		{
			if (OpenTypeMap==-1 || OpenTypeMap==2) {
			if(!itemOneCreate)
			{
				int randOne=UnityEngine.Random.Range(0,threeList.Count);
				itemListOne.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(2,threeList[randOne]);
				threeList.RemoveAt(randOne);
				itemOneCreate=true;
			}
			// Group 2 keeps rows one and two if they are already filled; rows three and four take
			// its friends whenever any remain.
			if(!itemTwoCreate && threeList.Count>0)
			{
				int randTwo=UnityEngine.Random.Range(0,threeList.Count);
				itemListTwo.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(2,threeList[randTwo]);
				threeList.RemoveAt(randTwo);
				itemTwoCreate=true;
			}
			if(threeList.Count>0)
			{
				int thirdOne=UnityEngine.Random.Range(0,threeList.Count);
				itemListThree.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(2,threeList[thirdOne]);
				threeList.RemoveAt(thirdOne);
				itemThreeCreate=true;
			}
			if(threeList.Count>0)
			{
				int fourOne=UnityEngine.Random.Range(0,threeList.Count);
				itemListFour.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(2,threeList[fourOne]);
				threeList.RemoveAt(fourOne);
				itemFourCreate=true;
			}
			}
		}
		if(fourList.Count>0)
		{
			if (OpenTypeMap==-1 || OpenTypeMap==3) {
			if(!itemOneCreate)
			{
				int randOne=UnityEngine.Random.Range(0,fourList.Count);
				itemListOne.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(3,fourList[randOne]);
				fourList.RemoveAt(randOne);
				itemOneCreate=true;
			}
			if(!itemTwoCreate && fourList.Count>0)
			{
				int randTwo=UnityEngine.Random.Range(0,fourList.Count);
				itemListTwo.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(3,fourList[randTwo]);
				fourList.RemoveAt(randTwo);
				itemTwoCreate=true;
			}
			// Group 3 fills rows one to three only if they are empty; row four takes a group 3
			// friend whenever one remains.
			if(!itemThreeCreate  && fourList.Count>0)
			{
				int thirdOne=UnityEngine.Random.Range(0,fourList.Count);
				itemListThree.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(3,fourList[thirdOne]);
				fourList.RemoveAt(thirdOne);
				itemThreeCreate=true;
			}
			if(fourList.Count>0)
			{
				int fourOne=UnityEngine.Random.Range(0,fourList.Count);
				itemListFour.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(3,fourList[fourOne]);
				fourList.RemoveAt(fourOne);
				itemFourCreate=true;
			}
			}
		}
		// One placeholder is shared by every empty row. Its scoreGroup is OpenTypeMap, so with -1
		// each empty row picks its own random scene.
		FriendAttackInfo defaultInfo=new FriendAttackInfo();
		defaultInfo.friendname=string.Empty;
		defaultInfo.highscore=1000000;
		defaultInfo.picture=string.Empty;
		defaultInfo.scoreGroup=OpenTypeMap;
		if(!itemOneCreate)
		{
			itemListOne.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(-1,defaultInfo);
		}
		if(!itemTwoCreate)
		{
			itemListTwo.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(-1,defaultInfo);
		}
		if(!itemThreeCreate)
		{
			itemListThree.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(-1,defaultInfo);
		}
		if(!itemFourCreate)
		{
			itemListFour.GetComponent<CreateAttackFriendItem>().CreateOpenItemPanel(-1,defaultInfo);
		}
		// CloseLoginMum runs only when the panel was not opened through onClickAttackFriend;
		// isLoginFriend is reset in both cases.
		if(!TempRunInfo.onClickAttackFriend)
		{
			TempRunInfo.CloseLoginMum();
		}
		TempRunInfo.isLoginFriend=false;
	}
	public void androidCallBackClick()
	{
		OnClickClose();
	}

	public void OnClickAttackFriends(int scene)
	{
		if(!TempRunInfo.isInitMainOver)
		{
			TempRunInfo.isInitMainOver=true;
		}

		// Game not activated. Outside demo mode, MODO_NOT_RAMCARD shows the notice with type 1.
		// Network 0 activates the game unless the map is 1; otherwise UpdateVersion opens with
		// game type 1 for map 1 and 2 for other maps. In demo mode, scene 0 still loads and other
		// scenes go to activation. This path never reaches the switch.
		if(!TempRunInfo.isGameActivate)
		{
			int activateMode=0;
			if(!TempRunInfo.isGameDemo)
			{
				activateMode=-1;
			}
			bool isGameDemo=false;
			if(activateMode==-1)
			{
				int netmode=PluginInterface.GetNetworkType();
				if(netmode==TempRunInfo.MODO_NOT_RAMCARD)
				{
					GameObject _androidingLogin = (GameObject)Resources.Load("public/AndroidNotRamCord") as GameObject;
					_androidingLogin.GetComponent<CloseNoRamCard>().type=1;
					_androidingLogin.GetComponent<CloseNoRamCard>().init();							
					GameObject _prfabAndroidingLogin = (GameObject)Instantiate (_androidingLogin);
					return;
				}
				if(netmode==0 && selecteUseringmap.map!=1)
				{
					TempRunInfo.gameActivate();
				}else
				{
					GameObject _xxxxz = (GameObject)Resources.Load ("public/UpdateVersion") as GameObject;
					_xxxxz.GetComponent<UpdateVersionScripte>().panelType=2;
					int _gameTYpe=2;
					if(selecteUseringmap.map==1)
					{
						_gameTYpe=1;
					}
					_xxxxz.GetComponent<UpdateVersionScripte>().androidGameActivate(_gameTYpe);
					GameObject _prfabxxxxz= (GameObject)Instantiate (_xxxxz);

				}
			}else
			{		
				if(scene==0)
				{
					TempRunInfo.UpdatePlayNameScenseId("1");
					TempRunInfo.ClierObjectList();
					AutoGCController.GC(onGCComplete,"2");
					TempRunInfo.OpenLoadInfo();
					TempRunInfo.ClierShopObjectList();
					TempRunInfo.weiboController=null;
				}else
				{
					int netmode=PluginInterface.GetNetworkType();
					if(netmode==0)
					{
						TempRunInfo.gameActivate();
					}else
					{
						GameObject _xxxxz = (GameObject)Resources.Load ("public/UpdateVersion") as GameObject;
						_xxxxz.GetComponent<UpdateVersionScripte>().panelType=2;
						int _gameTYpe=2;
						if(selecteUseringmap.map==1)
						{
							_gameTYpe=1;
						}
						_xxxxz.GetComponent<UpdateVersionScripte>().androidGameActivate(_gameTYpe);
						GameObject _prfabxxxxz= (GameObject)Instantiate (_xxxxz);
					}
				}
			}
			return;
		}//isGameActivate

		// Scene index n records scene id n+1. The level strings are "2", "1", "3" and "4" for n
		// 0-3, so scene 0 loads level 2 and scene 1 loads level 1.
		switch (scene) {
		case 0:
			TempRunInfo.UpdatePlayNameScenseId("1");
			// The object lists are cleared and GC is started before the loading info opens; the
			// level itself loads only in onGCComplete.
			TempRunInfo.ClierObjectList();
			AutoGCController.GC(onGCComplete,"2");
			TempRunInfo.OpenLoadInfo();
			TempRunInfo.ClierShopObjectList();
			TempRunInfo.weiboController=null;
			break;
		case 1:
			TempRunInfo.UpdatePlayNameScenseId("2");
			TempRunInfo.ClierObjectList();
			AutoGCController.GC(onGCComplete,"1");
			TempRunInfo.OpenLoadInfo();
			TempRunInfo.ClierShopObjectList();
			TempRunInfo.weiboController=null;
			break;
		case 2:
			TempRunInfo.UpdatePlayNameScenseId("3");
			TempRunInfo.ClierObjectList();
			AutoGCController.GC(onGCComplete,"3");
			TempRunInfo.OpenLoadInfo();
			TempRunInfo.ClierShopObjectList();
			TempRunInfo.weiboController=null;
			break;
		case 3:
			TempRunInfo.UpdatePlayNameScenseId("4");
			TempRunInfo.ClierObjectList();
			AutoGCController.GC(onGCComplete,"4");
			TempRunInfo.OpenLoadInfo();
			TempRunInfo.ClierShopObjectList();
			TempRunInfo.weiboController=null;
			break;
		default:					
			break;
		}
	}
	/// <summary>
	/// Called back by AutoGCController with the level string. A null argument loads nothing.
	/// </summary>
	private void onGCComplete(object callbackArg)
	{
		if(callbackArg != null)
		{
			Application.LoadLevelAsync(int.Parse(callbackArg.ToString()));
		}
	}

	/// <summary>
	/// Opened from the main flow, it marks main init as done and lets MainPanel open play.
	/// Otherwise it closes casfoo's sub panel. The panel is destroyed in both cases.
	/// </summary>
	public void OnClickClose()
	{
		if(!TempRunInfo.onClickAttackFriend)
		{
			TempRunInfo.isInitMainOver=true;
			main.isOpenPlayGame=true;
		}else
		{
			if(play==null)
			{
				play=(playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
			}
			play.CloseSunPanel();
		}
		
		
		Object.Destroy(gameObject);
	}
}
