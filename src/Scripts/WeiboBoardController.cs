/*
 * Loads a signed-in player's Weibo friends and friend score pages for up to four score groups (0
 * to 3), then compares the player with those friends and opens the matching screen.
 * OnRefreshFriend resets all state and requests the friend list of each enabled group;
 * onReceiveFriends records names, death values and pictures, and once all four groups are marked
 * done it calls InitgetFriendOver. That requests each group's own score page, whose callback then
 * requests the two pages before it. Twelve page flags, three per group, track the outstanding
 * answers, and only when all are set does InitFinishCreate pass the collected data to TempRunInfo.
 * Groups whose checkpoint is "0" are always counted as done.
 */
using UnityEngine;
using System.Collections.Generic;
using JalriTo.Board;

public class WeiboBoardController : WeiboBoard
{
	
	/// <summary>
	/// Friend score records per score group (first to fourth), keyed by weiboid; the player's own
	/// record is kept out of them.
	/// </summary>
	private Dictionary<long, FriendAttackInfo> firstList = new Dictionary<long, FriendAttackInfo>();
	private Dictionary<long, FriendAttackInfo> secondList = new Dictionary<long, FriendAttackInfo>();
	private Dictionary<long, FriendAttackInfo> thirdList = new Dictionary<long, FriendAttackInfo>();
	private Dictionary<long, FriendAttackInfo> fourList = new Dictionary<long, FriendAttackInfo>();
	
	/// <summary>
	/// The player's own record per score group; left as an empty instance when no returned page
	/// contains it.
	/// </summary>
	private FriendAttackInfo myfirstAttackInfo = new FriendAttackInfo();
	private FriendAttackInfo mysecondAttackInfo = new FriendAttackInfo();
	private FriendAttackInfo mythirdAttackInfo = new FriendAttackInfo();
	private FriendAttackInfo myfourAttackInfo = new FriendAttackInfo();
	
	/// <summary>
	/// Per group: Page1 is set when the own score page has answered, Page2 when page-2 has answered
	/// or is not needed, Page3 likewise for page-1.
	/// </summary>
	private bool fristPage1 = false;
	private bool fristPage2 = false;
	private bool fristPage3 = false;
	private bool secondPage1 = false;
	private bool secondPage2 = false;
	private bool secondPage3 = false;
	private bool thirdPage1 = false;
	private bool thirdPage2 = false;
	private bool thirdPage3 = false;
	private bool fourPage1 = false;
	private bool fourPage2 = false;
	private bool fourPage3 = false;
	
	/// <summary>
	/// Page number returned for each group's own score page; -1 until that answer arrives, and used
	/// to tell which neighbouring page a later answer belongs to.
	/// </summary>
	private int myPageOne = -1;
	private int myPageTwo = -1;
	private int myPageThree = -1;
	private int myPageFour = -1;
	private bool InitFinish = false;
	
	
	/// <summary>
	/// Set per group when its friend list answer arrives or the group is disabled; all four gate
	/// InitgetFriendOver.
	/// </summary>
	private bool getfriendone = false;
	private bool getfriendtwo = false;
	private playGame play;
	private bool getfriendthree = false;
	private bool getfriendfour = false;
	private MainPanel main ;
	
	/// <summary>
	/// Picture per weiboid from the friend lists, used when building records from the own score
	/// pages; ClearAllDictionary does not empty it.
	/// </summary>
	Dictionary<long, string> picturedress = new Dictionary<long, string>();
	
	void Start()
	{
		
	}
	
	public void CreateMainFriendPanel ()
	{
		OnRefreshFriend();
	}
	
	/// <summary>
	/// Registers this controller in TempRunInfo.weiboController if no controller is registered
	/// there yet.
	/// </summary>
	void Update ()
	{
		base.Update();
		if(TempRunInfo.weiboController == null)
		{
			TempRunInfo.weiboController = this;
		}
	}


		
	/// <summary>
	/// Requires a GameObject named "TempRunState" carrying a MainPanel. Only with a nonzero network
	/// signal, a Weibo login and CMCC_CLOSE_WEIBO off does it start loading; otherwise it just
	/// finishes the main-screen start-up and clears isLoginFriend.
	/// </summary>
	public void OnRefreshFriend ()
	{
		main = (MainPanel)GameObject.Find("TempRunState").GetComponent(typeof(MainPanel));
		if (PluginInterface.GetNetSignal() != 0 && IsWeiboLogin () && !TempRunInfo.CMCC_CLOSE_WEIBO)
		{
			// Resets every flag and collection before new requests go out, so answers from this
			// round are counted from zero.
			ClearAllDictionary();
			
			if(!TempRunInfo.onClickAttackFriend)
			{
				TempRunInfo.isLoginFriend = true;
				main.OnClickPassMy();
			}
			
			// Group 0 is always requested; groups 1 to 3 only when their checkpoint field is "1".
			WeiboBoard.GetFriends (0  , false, onReceiveFriends);
			if(TempRunInfo.playerName.CheckpointTwo == "1")
			WeiboBoard.GetFriends (1  , false, onReceiveFriends);
			if(TempRunInfo.playerName.CheckpointThree == "1")
			WeiboBoard.GetFriends (2  , false, onReceiveFriends);
			if(TempRunInfo.playerName.CheckpointFour == "1")
			WeiboBoard.GetFriends (3  , false, onReceiveFriends);
		}
		else
		{
			if(!TempRunInfo.isInitMainOver)
			{
				main.isOpenPlayGame = true;
				TempRunInfo.isInitMainOver = true;
				TempRunInfo.CloseLoginMum();
			}
			
			TempRunInfo.isLoginFriend = false;
		}
	}
	
	
	/// <summary>
	/// On failure it closes the loading and open panels, sets the error flag and restores the login
	/// if the token expired, but still marks the group done below, so InitgetFriendOver can run
	/// after a failed group.
	/// </summary>
	private void onReceiveFriends (WeiboState state, int scoreGroup, List<JalriTo.Board.Database.UserInfo> records)
	{
		bool b = true;
		if (state != WeiboState.STATE_SUCCESS)
		{
			TempRunInfo.CloseLoginMum();
			if(play != null)
			{
				if(TempRunInfo.isMainObject == play.gameObject)
				{
					if(play == null)
					{
						play = (playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
					}
					play.CloseSunPanel();
				}
				else
				{
					main.OnClosePassMy();
				}
			}
			else
			{
				main.OnClosePassMy();
			}
			
			TempRunInfo.isOpenFriendPenalError = true;
			
			TempRunInfo.CloseLoginMum();
			
			if(state == WeiboState.STATE_TOKEN_EXPIRED)
			{
				PluginInterface.RestoreWeiBoLogin();
			}
			TempRunInfo.isLoginFriend = false;
			b = false;
		}
		if(b)
		{
			// Replaces the group's list in friendsDeathDist, so each answer rebuilds that list
			// from scratch.
			switch( scoreGroup )
			{
			case 0:
				TempRunInfo.friendsDeathDist.onescene = new List<WeiBoKey>();
				break;
			case 1:
				TempRunInfo.friendsDeathDist.twoscene = new List<WeiBoKey>();
				break;
			case 2:
				TempRunInfo.friendsDeathDist.threescene = new List<WeiBoKey>();
				break;
			case 3:
				TempRunInfo.friendsDeathDist.fourscene = new List<WeiBoKey>();
				break;
			}
			for (int i=0; i < records.Count; ++i)
			{
				JalriTo.Board.Database.UserInfo record = records[i];
				
				
				// The player's own entry is skipped.
				if (WeiboBoard.GetWeiboId () != record.weiboid)
				{	
					WeiBoKey friendKey = new WeiBoKey();
					friendKey.index = 1;
					friendKey.friendsName = record.name;
					// The friend's i_extra_0 value is stored as a string.
					friendKey.friendsDeath = record.i_extra_0.ToString();
					
					bool known = false;
					foreach (KeyValuePair<long, string> bind in picturedress) 
					{
						if(bind.Key == record.weiboid)
						{
							known = true;
						}
					}
					
					// Only the first picture seen for a weiboid is kept; later groups listing the
					// same friend do not replace it.
					if(!known)
					{
						picturedress.Add(record.weiboid, record.picture);
					}
					
					switch( scoreGroup )
					{
					case 0:
						TempRunInfo.friendsDeathDist.onescene.Add(friendKey);
						break;
					case 1:
						TempRunInfo.friendsDeathDist.twoscene.Add(friendKey);
						break;
					case 2:
						TempRunInfo.friendsDeathDist.threescene.Add(friendKey);
						break;
					case 3:
						TempRunInfo.friendsDeathDist.fourscene.Add(friendKey);
						break;
					}
				}
			}
		}
		
		
		if(scoreGroup == 0)
		{
			getfriendone = true;
		}
		else if(scoreGroup == 1)
		{
			getfriendtwo = true;
		}
		else if(scoreGroup == 2)
		{
			getfriendthree = true;
		}
		else if(scoreGroup == 3)
		{
			getfriendfour = true;
		}
		// Disabled groups get no request, so their flags are forced here; otherwise the check
		// below would never pass.
		if(TempRunInfo.playerName.CheckpointTwo == "0")
		{
			getfriendtwo = true;
		}
		if(TempRunInfo.playerName.CheckpointThree == "0")
		{
			getfriendthree = true;
		}
		if(TempRunInfo.playerName.CheckpointFour == "0")
		{
			getfriendfour = true;
		}
		if(getfriendone && getfriendtwo && getfriendthree && getfriendfour)
		{
			InitgetFriendOver();
		}
		
	}
	
	
	/// <summary>
	/// Requests page -1 for each enabled group; its answer goes to onReceiveScorePageOneType. For
	/// disabled groups all three page flags are set at once.
	/// </summary>
	public void InitgetFriendOver() 
	{
		if (IsWeiboLogin())
		{
			WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 0, -1, false, onReceiveScorePageOneType);
			if(TempRunInfo.playerName.CheckpointTwo == "1")
				WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 1, -1, false, onReceiveScorePageOneType);
			else
			{
				secondPage1 = true;
				secondPage2 = true;
				secondPage3 = true;
			}
			if(TempRunInfo.playerName.CheckpointThree == "1")
			{
				WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 2, -1, false, onReceiveScorePageOneType);
			}
			else
			{
				thirdPage1 = true;
				thirdPage2 = true;
				thirdPage3 = true;
			}
			
			if(TempRunInfo.playerName.CheckpointFour == "1")
			{
				WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 3, -1, false, onReceiveScorePageOneType);
			}
			else
			{
				fourPage1 = true;
				fourPage2 = true;
				fourPage3 = true;
			}
		}
	}
	
	
	
	/// <summary>
	/// Runs only after every page flag is set. If TempRunInfo reports a surpassed friend and no
	/// attack click is pending, it loads build index 9 additively; otherwise it ends the
	/// main-screen start-up and closes the loading and open panels.
	/// </summary>
	private void InitFinishCreate()
	{
		if (InitFinish)
		{
			Debug.Log("wancheng OnrefreshFriend");
			
			TempRunInfo.UserFriendContrasts (firstList , 0 , myfirstAttackInfo );
			TempRunInfo.UserFriendContrasts (secondList , 1 , mysecondAttackInfo );
			TempRunInfo.UserFriendContrasts (thirdList , 2 , mythirdAttackInfo );
			TempRunInfo.UserFriendContrasts (fourList , 3 , myfourAttackInfo );
			
			// 确认是否已经超越好友
			if(TempRunInfo.isFriendSurpassed && !TempRunInfo.onClickAttackFriend)
			{
				TempRunInfo.isOpenCreatFriend = true;
				Application.LoadLevelAdditive(9);
			}
			else if(!TempRunInfo.onClickAttackFriend)
			{
				Debug.Log("else sdfjasdf wancheng OnrefreshFriend");
				if(!TempRunInfo.isInitMainOver)
				{
					main.isOpenPlayGame = true;
					TempRunInfo.isInitMainOver = true;
				}
				TempRunInfo.CloseLoginMum();
				main.OnClosePassMy();
				TempRunInfo.isLoginFriend = false;
			}
		}
	}
	
	/// <summary>
	/// The dictionaries are emptied and then replaced, and TempRunInfo.FriendSurpassed is likewise
	/// reset, so the next round starts from empty collections.
	/// </summary>
	private void ClearAllDictionary()
	{
		InitFinish = false;
		
		fristPage1 = false;
		fristPage2 = false;
		fristPage3 = false;
		secondPage1 = false;
		secondPage2 = false;
		secondPage3 = false;
		thirdPage1 = false;
		thirdPage2 = false;
		thirdPage3 = false;
		fourPage1 = false;
		fourPage2 = false;
		fourPage3 = false;
		
		getfriendone = false;
		getfriendtwo = false;
		getfriendthree = false;
		getfriendfour = false;
		
		
		myPageOne = -1;
		myPageTwo = -1;
		myPageThree = -1;
		myPageFour = -1;
		
		firstList.Clear();
		firstList = new Dictionary<long, FriendAttackInfo>();
		secondList.Clear();
		secondList = new Dictionary<long, FriendAttackInfo>();
		thirdList.Clear();
		thirdList = new Dictionary<long, FriendAttackInfo>();
		fourList.Clear();
		fourList = new Dictionary<long, FriendAttackInfo>();
		
		myfirstAttackInfo = new FriendAttackInfo();
		mysecondAttackInfo = new FriendAttackInfo();
		mythirdAttackInfo = new FriendAttackInfo();
		myfourAttackInfo = new FriendAttackInfo();
		
		TempRunInfo.FriendSurpassed.Clear();
		TempRunInfo.FriendSurpassed = new List<FriendAttackInfo>();
	}
	
	
	/// <summary>
	/// Handles the own-page answer for one group. On failure only that group's Page1 flag is set,
	/// and Page2 and Page3 stay false. On success it stores the returned page and asks for page-2
	/// and page-1 when they are above zero; e.g. page 3 fetches pages 1 and 2, page 2 fetches only
	/// page 1 and sets Page2, and page 1 sets both.
	/// </summary>
	void onReceiveScorePageOneType(WeiboState state, BoardType type, int scoreGroup, int pageSize, int page, int pageCount, List<JalriTo.Board.Database.RecordInfo> records)
	{
		bool b = true;
		
		if(state != WeiboState.STATE_SUCCESS)
		{
			TempRunInfo.CloseLoginMum();
			if(play != null)
			{
				if(TempRunInfo.isMainObject == play.gameObject)
				{
					if(play == null)
					{
						play = (playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
					}
					play.CloseSunPanel();
				}
				else
				{
					main.OnClosePassMy();
				}
			}
			else
			{
				main.OnClosePassMy();
			}
			
			TempRunInfo.isOpenFriendPenalError = true;
			
			TempRunInfo.CloseLoginMum();
			
			if(state == WeiboState.STATE_TOKEN_EXPIRED)
			{
				PluginInterface.RestoreWeiBoLogin();
			}
			TempRunInfo.isLoginFriend = false;
			b = false;
		}
		
		if(b)
		{
			if (scoreGroup == 0)
			{
				myPageOne = page;
				if(page - 2 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 0, page - 2, false, onReceiveScoreOtherPage);
				}
				else
				{
					fristPage2 = true;
				}
				if(page - 1 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 0, page - 1, false, onReceiveScoreOtherPage);
				}
				else
				{
					fristPage3 = true;
				}
			}
			
			if (scoreGroup == 1)
			{
				myPageTwo = page;
				
				if(page - 2 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 1, page - 2, false, onReceiveScoreOtherPage);
				}
				else
				{
					secondPage2 = true;
				}
				if(page - 1 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 1, page - 1, false, onReceiveScoreOtherPage);
				}
				else
				{
					secondPage3 = true;
				}
			}
			if (scoreGroup == 2)
			{
				myPageThree = page;
				if(page - 2 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 2, page - 2, false, onReceiveScoreOtherPage);
				}
				else
				{
					thirdPage2 = true;
				}
				if(page - 1 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 2, page - 1, false, onReceiveScoreOtherPage);
				}
				else
				{
					thirdPage3 = true;
				}
			}
			if (scoreGroup == 3)
			{
				myPageFour = page;
				if(page - 2 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 3, page - 2, false, onReceiveScoreOtherPage);
				}
				else
				{
					fourPage2 = true;
				}
				if(page - 1 > 0 )
				{
					WeiboBoard.GetScorePage (BoardType.FRIEND_ONLY, 3, page - 1, false, onReceiveScoreOtherPage);
				}
				else
				{
					fourPage3 = true;
				}
			}
			
			for (int i=0; i < records.Count; ++i)
			{
				JalriTo.Board.Database.RecordInfo record = records[i];
				FriendAttackInfo attackInfo = new FriendAttackInfo ();
				attackInfo.weiboid = record.info.weiboid;
				attackInfo.friendname = record.info.name;
				string picture = string.Empty;
				// For a weiboid not seen in the friend lists, TryGetValue leaves picture as null.
				picturedress.TryGetValue(record.info.weiboid,out picture);
				attackInfo.picture = picture;
				attackInfo.scoreGroup = record.info.scoreGroup;
				attackInfo.ranking = record.ranking;
				attackInfo.highscore = record.info.highscore;
				attackInfo.i_extra_0 = record.info.i_extra_0;
				attackInfo.i_extra_1 = record.info.i_extra_1;
				attackInfo.i_extra_2 = record.info.i_extra_2;
				attackInfo.i_extra_3 = record.info.i_extra_3;

				
				// The player's own record goes to the my*AttackInfo field of its group; all other
				// records go to that group's dictionary, keyed by weiboid.
				if(record.info.weiboid == (WeiboBoard.GetWeiboId()))
				{
					switch( attackInfo.scoreGroup )
					{
					case 0:
						myfirstAttackInfo = attackInfo;
						break;
					case 1:
						mysecondAttackInfo = attackInfo;
						break;
					case 2:
						mythirdAttackInfo = attackInfo;
						break;
					case 3:
						myfourAttackInfo  = attackInfo;
						break;
					}
				}
				else
				{
					switch( attackInfo.scoreGroup )
					{
					case 0:
						firstList.Add (attackInfo.weiboid, attackInfo);
						break;
					case 1:
						secondList.Add (attackInfo.weiboid, attackInfo);
						break;
					case 2:
						thirdList.Add (attackInfo.weiboid, attackInfo);
						break;
					case 3:
						fourList.Add (attackInfo.weiboid, attackInfo);
						break;
					}
				}
			}
		}
		
		// Set after the records are processed, even when the request failed.
		switch( scoreGroup )
		{
		case 0:
			fristPage1 = true;
			break;
		case 1:
			secondPage1 = true;
			break;
		case 2:
			thirdPage1 = true;
			break;
		case 3:
			fourPage1 = true;
			break;
		}
		
		// Repeated here so disabled groups never hold back the completion check.
		if(TempRunInfo.playerName.CheckpointTwo == "0")
		{
			secondPage1 = true;
			secondPage2 = true;
			secondPage3 = true;
		}
		if(TempRunInfo.playerName.CheckpointThree == "0")
		{
			thirdPage1 = true;
			thirdPage2 = true;
			thirdPage3 = true;
		}
		if(TempRunInfo.playerName.CheckpointFour == "0")
		{
			fourPage1 = true;
			fourPage2 = true;
			fourPage3 = true;
		}
		
		
		
		
		// All twelve flags must be set; the last callback to arrive, of either page kind, finishes
		// the load, and a pending attack click then opens the friend attack view on the playGame
		// found on "casfoo".
		if(fristPage1 && fristPage2 && fristPage3 && secondPage1 && secondPage2 && secondPage3 && thirdPage1 && thirdPage2 && thirdPage3 && fourPage1 && fourPage2 && fourPage3)
		{
			InitFinish = true;
			InitFinishCreate();
			
			if(TempRunInfo.onClickAttackFriend)
			{
				if(play == null)
				{
					play = (playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
				}
				play._OpenFriendAttack();
			}
		}
		
	}
		
	
	/// <summary>
	/// Handles a page-2 or page-1 answer. Its flag is matched by comparing page with the stored own
	/// page number, and it is set only from inside the record loop.
	/// </summary>
	void onReceiveScoreOtherPage(WeiboState state, BoardType type, int scoreGroup, int pageSize, int page, int pageCount, List<JalriTo.Board.Database.RecordInfo> records)
	{
		bool b = true;
		// A null list closes the loading and open panels and falls through to the branch below,
		// which marks both neighbour pages of the group as done.
		if(records == null)
		{
			TempRunInfo.CloseLoginMum();
			if(play != null)
			{
				if(TempRunInfo.isMainObject == play.gameObject)
				{
					if(play == null)
					{
						play = (playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
					}
					play.CloseSunPanel();
				}
				else
				{
					main.OnClosePassMy();
				}
			}
			else
			{
				main.OnClosePassMy();
			}
			
			b = false;
		}
		
		if(b && records.Count > 0)
		{
			for (int i=0; i < records.Count; ++i)
			{
				JalriTo.Board.Database.RecordInfo record = records[i];
				FriendAttackInfo attackInfo = new FriendAttackInfo ();
				attackInfo.weiboid = record.info.weiboid;
				attackInfo.friendname = record.info.name;
				// Unlike the own page, the picture here is taken from the record itself and not
				// from picturedress.
				attackInfo.picture = record.info.picture;
				attackInfo.scoreGroup = record.info.scoreGroup;
				attackInfo.ranking = record.ranking;
				attackInfo.highscore = record.info.highscore;
				attackInfo.i_extra_0 = record.info.i_extra_0;
				attackInfo.i_extra_1 = record.info.i_extra_1;
				attackInfo.i_extra_2 = record.info.i_extra_2;
				attackInfo.i_extra_3 = record.info.i_extra_3;
				
				switch( attackInfo.scoreGroup )
				{
				case 0:
						firstList.Add (attackInfo.weiboid, attackInfo);
					if(page == myPageOne - 2)
					{
						fristPage2 = true;
					}
					else if(page == myPageOne - 1)
					{
						fristPage3 = true;
					}
					break;
				case 1:
						secondList.Add (attackInfo.weiboid, attackInfo);
					if(page == myPageTwo - 2)
					{
						secondPage2 = true;
					}
					else if(page == myPageTwo - 1)
					{
						secondPage3 = true;
					}
					break;
				case 2:
						thirdList.Add (attackInfo.weiboid, attackInfo);
					if(page == myPageThree - 2)
					{
						thirdPage2 = true;
					}
					else if(page == myPageThree - 1)
					{
						thirdPage3 = true;
					}
					break;
				case 3:
						fourList.Add (attackInfo.weiboid, attackInfo);
					if(page == myPageFour - 2)
					{
						fourPage2 = true;
					}
					else if(page == myPageFour - 1)
					{
						fourPage3 = true;
					}
					break;
				}
			}
		}
		else
		{
			switch( scoreGroup )
			{
			case 0:
				fristPage2 = true;
				fristPage3 = true;
				break;
			case 1:
				secondPage2 = true;
				secondPage3 = true;
				break;
			case 2:
				thirdPage3 = true;
				thirdPage2 = true;
				break;
			case 3:
				fourPage3 = true;
				fourPage2 = true;
				break;
			}
		}
		
		// Same completion check as in onReceiveScorePageOneType.
		if(fristPage1 && fristPage2 && fristPage3 && secondPage1 && secondPage2 && secondPage3 && thirdPage1 && thirdPage2 && thirdPage3 && fourPage1 && fourPage2 && fourPage3)
		{
			InitFinish = true;
			InitFinishCreate();
			
			if(TempRunInfo.onClickAttackFriend)
			{
				if(play == null)
				{
					play = (playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
				}
				play._OpenFriendAttack();
			}
			
		}
	}
}
