/*
 * Shows the signed-in Weibo user's name and picture above a paged leaderboard, with each page
 * fetched from WeiboBoard.GetScorePage or, when DEBUG_MODE is set, built from hard-coded records.
 * Every request funnels into onReceiveScorePage: the initial load, switching between the all-users
 * and friends boards, refresh, and next and previous page. That callback records which board and
 * page arrived and rebuilds the grid from scratch. The page last shown on each board is kept in
 * its own field, and m_boardType picks which one the paging and refresh handlers step from. Rows
 * are instantiated from rankItemPrefab and filled through WeiboRankItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JalriTo.Board;
using JalriTo.Board.Database;

public class WeiboBoardPanelController : MonoBehaviour
{
	// delegate
	public delegate void ONCLOSE_CALLBACK();

	public UIGrid rankList;
	public GameObject rankItemPrefab;
	public UIDraggableCamera dragableCamera;
	
	public UILabel weiboName;
	public UITexture weiboPicture;
	public UIButton buttonPreviousPage;
	public UIButton buttonNextPage;	
	public UIButton buttonShowAll;
	public UIButton buttonShowFriend;
	
	/// <summary>
	/// Set only when a page arrives successfully, so refresh and paging act on the board whose rows
	/// are currently on screen.
	/// </summary>
	private BoardType m_boardType;
	
	/// <summary>
	/// Every request sends mapCat-1 as the score group, so a mapCat of 3 asks for group 2.
	/// </summary>
	private int mapCat;
	
	/// <summary>
	/// Last page received on the all-users board; next, previous and refresh request from this
	/// value when m_boardType is ALL_USER.
	/// </summary>
	private int m_pageCurAll;
	private int m_pageCountAll;
	
	/// <summary>
	/// Same as m_pageCurAll but for the friends board, used when m_boardType is FRIEND_ONLY.
	/// </summary>
	private int m_pageCurFriend;
	private int m_pageCountFriend;
	
	/// <summary>
	/// Static, so it applies to every panel at once; when true the show methods pass canned records
	/// straight to onReceiveScorePage and make no WeiboBoard call.
	/// </summary>
	public static bool DEBUG_MODE = false;

	/// <summary>
	/// Invoked by the close button and by androidCallBackClick with no null check, so it must be
	/// assigned before either can fire.
	/// </summary>
	public ONCLOSE_CALLBACK onCloseCallback;
	
	void Start()
	{
		UserInfo userInfo = WeiboBoard.GetUserInfo();
		
		TempRunInfo.CurrentCommanndObject = this.gameObject;

		if (userInfo != null) {
			string name = userInfo.name;
			// Names of up to five characters show whole; longer names keep the first four plus
			// "..", so "abcdefg" becomes "abcd..".
			if (name.Length <= 5) {
				weiboName.text = name;
			} else {
				weiboName.text = name.Substring(0, 4) + "..";
			}
			
			// The UITexture goes in as the callback argument so onGetPicture knows which texture
			// to fill.
			WeiboBoard.GetPicture(userInfo.picture, false, weiboPicture, onGetPicture);
		}
		
		// The map category comes from one of two selectors, depending on the sumNumStart flag.
		if (sumNumStart.isOpenTongJi) {
			mapCat = selectTongjiMap.tongjimap;
		} else {
			mapCat = selecteUseringmap.map;
		}
		
		// Both paging buttons stay off until onReceiveScorePage knows where the first page sits.
		buttonNextPage.enabled = false;
		buttonPreviousPage.enabled = false;
		showAllRank();
	}
	
	public void onClickShowAll(GameObject sender)
	{
		showAllRank();
	}
	
	public void onClickShowFriend(GameObject sender)
	{
		showFriendRank();
	}
	
	public void androidCallBackClick()
	{
		onCloseCallback();
	}
	
	public void showAllRank()
	{		
		// The tab button for the board being shown is disabled and the other enabled, so the pair
		// works like a toggle.
		buttonShowAll.enabled = false;
		buttonShowFriend.enabled = true;
		
		if (DEBUG_MODE) 
		{
			List<RecordInfo> records = new List<RecordInfo>();
			
			RecordInfo recordInfo = new RecordInfo();
			recordInfo.id = 1;
			recordInfo.page = 1;
			recordInfo.pageSize = 10;
			recordInfo.ranking = 1;
			recordInfo.info = new UserInfo();
			recordInfo.info.highscore = 8965015;
			recordInfo.info.i_extra_0 = 4759;
			recordInfo.info.i_extra_1 = 829;
			recordInfo.info.i_extra_2 = 0;
			recordInfo.info.i_extra_3 = 0;
			recordInfo.info.name = "111";
			recordInfo.info.picture = string.Empty;
			recordInfo.info.weiboid = WeiboBoard.GetWeiboId();
			records.Add(recordInfo);
			
			recordInfo = new RecordInfo();
			recordInfo.id = 2;
			recordInfo.page = 1;
			recordInfo.pageSize = 10;
			recordInfo.ranking = 2;
			recordInfo.info = new UserInfo();
			recordInfo.info.highscore = 6323535;
			recordInfo.info.i_extra_0 = 3759;
			recordInfo.info.i_extra_1 = 129;
			recordInfo.info.i_extra_2 = 0;
			recordInfo.info.i_extra_3 = 0;
			recordInfo.info.name = "222";
			recordInfo.info.picture = string.Empty;
			recordInfo.info.weiboid = 222;
			records.Add(recordInfo);
						
			recordInfo = new RecordInfo();
			recordInfo.id = 2;
			recordInfo.page = 1;
			recordInfo.pageSize = 10;
			recordInfo.ranking = 2;
			recordInfo.info = new UserInfo();
			recordInfo.info.highscore = 2323535;
			recordInfo.info.i_extra_0 = 1759;
			recordInfo.info.i_extra_1 = 109;
			recordInfo.info.i_extra_2 = 0;
			recordInfo.info.i_extra_3 = 0;
			recordInfo.info.name = "333";
			recordInfo.info.picture = string.Empty;
			recordInfo.info.weiboid = 333;
			records.Add(recordInfo);
			
			// Canned data is page 1 of 1, so both paging buttons end up disabled; the first record
			// carries the user's own id so its row is highlighted.
			onReceiveScorePage(WeiboState.STATE_SUCCESS, BoardType.ALL_USER, (mapCat-1), 10, 1, 1, records);
		} 
		else
		{
			WeiboBoard.GetScorePage(BoardType.ALL_USER, (mapCat-1), 1, false, onReceiveScorePage);
		}
	}
	
	public void showFriendRank()
	{
		buttonShowAll.enabled = true;
		buttonShowFriend.enabled = false;
		
		if (DEBUG_MODE) 
		{
			List<RecordInfo> records = new List<RecordInfo>();
			
			RecordInfo recordInfo = new RecordInfo();
			recordInfo.id = 1;
			recordInfo.page = 1;
			recordInfo.pageSize = 10;
			recordInfo.ranking = 1;
			recordInfo.info = new UserInfo();
			recordInfo.info.highscore = 8965015;
			recordInfo.info.i_extra_0 = 4759;
			recordInfo.info.i_extra_1 = 829;
			recordInfo.info.i_extra_2 = 0;
			recordInfo.info.i_extra_3 = 0;
			recordInfo.info.name = "111";
			recordInfo.info.picture = string.Empty;
			recordInfo.info.weiboid = WeiboBoard.GetWeiboId();
			records.Add(recordInfo);
			
			recordInfo = new RecordInfo();
			recordInfo.id = 2;
			recordInfo.page = 1;
			recordInfo.pageSize = 10;
			recordInfo.ranking = 2;
			recordInfo.info = new UserInfo();
			recordInfo.info.highscore = 6323535;
			recordInfo.info.i_extra_0 = 3759;
			recordInfo.info.i_extra_1 = 129;
			recordInfo.info.i_extra_2 = 0;
			recordInfo.info.i_extra_3 = 0;
			recordInfo.info.name = "222";
			recordInfo.info.picture = string.Empty;
			recordInfo.info.weiboid = 222;
			records.Add(recordInfo);
			
			onReceiveScorePage(WeiboState.STATE_SUCCESS, BoardType.FRIEND_ONLY, (mapCat-1), 10, 1, 1, records);
		} 
		else
		{
			// The friends board is requested with page -1 rather than 1; the page value that comes
			// back in the callback is what paging then steps from.
			WeiboBoard.GetScorePage(BoardType.FRIEND_ONLY, (mapCat-1), -1, false, onReceiveScorePage);
		}		
	}
	
	/// <summary>
	/// On failure only a log line is written, and the old rows and button states stay as they were;
	/// after next or previous, both paging buttons therefore remain disabled.
	/// </summary>
	private void onReceiveScorePage(WeiboState state, BoardType type, int scoreGroup, int pageSize, int page, int pageCount, List<RecordInfo> records)
	{
		if (state == WeiboState.STATE_SUCCESS) 
		{	
			Debug.Log("onReceiveScorePage:" + state + ", type:" + type + ", scoreGroup:" + scoreGroup + ", pagesize:" + pageSize + ", page:" + page + ", pageCount:" + pageCount + ", records:" + records.Count);
			
			m_boardType = type;
			
			// Destroy is deferred to the end of the frame, so childCount stays fixed during this
			// loop and every old row is reached; deactivating first hides each row at once.
			for (int i=0; i<rankList.transform.childCount; ++i)
			{
				rankList.transform.GetChild(i).gameObject.SetActiveRecursively(false);
				DestroyObject(rankList.transform.GetChild(i).gameObject);
			}
			
			// For example, page 2 of 3 enables both buttons, page 3 of 3 disables next, and a
			// single page disables both.
			if (page == pageCount) {
				buttonNextPage.enabled = false;
			} else {
				buttonNextPage.enabled = true;
			}
			
			if (page == 1) {
				buttonPreviousPage.enabled = false;
			} else {
				buttonPreviousPage.enabled = true;
			}
			
			GameObject rankItem = null;

			switch (type) 
			{
				case BoardType.ALL_USER:
				{
					m_pageCurAll = page;
					m_pageCountAll = pageCount;
					
					for (int i=0; i<records.Count; ++i)
					{
						RecordInfo record = records[i];
												
						rankItem = (GameObject)Instantiate(rankItemPrefab, Vector3.zero, Quaternion.identity);						
						
						UIDragCamera uiDragCamera = rankItem.GetComponent<UIDragCamera>();
						// Linking each row to the draggable camera lets a drag that starts on a
						// row scroll the list.
						uiDragCamera.draggableCamera = dragableCamera;
						
						WeiboRankItem item = rankItem.GetComponent<WeiboRankItem>();
						
						item.setID(record.info.name);
						if (item.isNeedPicture()) {
							WeiboBoard.GetPicture(record.info.picture, false, item.getPicture(), onGetPicture);
						}	
						
						item.setRank(record.ranking);
						
						item.setScore(record.info.highscore);
						item.setScore1(record.info.i_extra_0);
						item.setScore2(record.info.i_extra_1);
						item.setScore3(record.info.i_extra_2);
						item.setScore4(record.info.i_extra_3);
						
						
						// Only the row whose weiboid matches the signed-in user's id gets the
						// highlight.
						if (record.info.weiboid == WeiboBoard.GetWeiboId()) {
							item.setHighlightMode(true);
						} else {
							item.setHighlightMode(false);
						}
						
						// Reparenting keeps the world scale and position, so the local values are
						// reset to match the grid; the final layout comes from
						// rankList.Reposition.
						item.transform.parent = rankList.transform;
						rankItem.transform.localScale = Vector3.one;
						rankItem.transform.localPosition = Vector3.zero;
					}
				}
				break;
				
				case BoardType.FRIEND_ONLY:
				{
					m_pageCurFriend = page;
					m_pageCountFriend = pageCount;
					
					for (int i=0; i<records.Count; ++i)
					{
						RecordInfo record = records[i];						
												
						rankItem = (GameObject)Instantiate(rankItemPrefab, Vector3.zero, Quaternion.identity);						
						
						UIDragCamera uiDragCamera = rankItem.GetComponent<UIDragCamera>();
						uiDragCamera.draggableCamera = dragableCamera;
						
						WeiboRankItem item = rankItem.GetComponent<WeiboRankItem>();
						
						item.setID(record.info.name);
						
						if (item.isNeedPicture())
						{
							WeiboBoard.GetPicture(record.info.picture, false, item.getPicture(), onGetPicture);
						}	
						
						item.setRank(record.ranking);
						
						item.setScore(record.info.highscore);
						item.setScore1(record.info.i_extra_0);
						item.setScore2(record.info.i_extra_1);
						item.setScore3(record.info.i_extra_2);
						item.setScore4(record.info.i_extra_3);
						
						
						if (record.info.weiboid == WeiboBoard.GetWeiboId()) {
							item.setHighlightMode(true);
						} else {
							item.setHighlightMode(false);
						}
						
						item.transform.parent = rankList.transform;
						rankItem.transform.localScale = Vector3.one;
						rankItem.transform.localPosition = Vector3.zero;
					}
				}
				break;
			}
			
			// Blank rows pad the list to at least seven entries: 3 records add 4 blanks, and 7 or
			// more add none.
			for (int i=records.Count; i<7; ++i)
			{				
				rankItem = (GameObject)Instantiate(rankItemPrefab, Vector3.zero, Quaternion.identity);						
				
				UIDragCamera uiDragCamera = rankItem.GetComponent<UIDragCamera>();
				uiDragCamera.draggableCamera = dragableCamera;
				
				WeiboRankItem item = rankItem.GetComponent<WeiboRankItem>();
				
				item.setIsBlank();
				
				item.transform.parent = rankList.transform;
				rankItem.transform.localScale = Vector3.one;
				rankItem.transform.localPosition = Vector3.zero;
			}
			
			// The grid is laid out once, after all real and blank rows have been parented.
			rankList.Reposition();
		} 
		else
		{
			Debug.Log ("onReceiveScorePage:" + state + ", type:" + type);
		}
	}
	
	/// <summary>
	/// The arg is the UITexture given to GetPicture. Each call builds a new material, and when
	/// texture is null that material carries no texture.
	/// </summary>
	private void onGetPicture(System.Object arg, Texture2D texture)
	{
		UITexture uiTexture = (UITexture)arg;
		if (uiTexture != null)
		{
			Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
			if (texture != null)
			{
				material.SetTexture("_MainTex", texture);				
			}
			uiTexture.material = material;
		}		
	}
	
	/// <summary>
	/// Reloads the current page of the active board with true as the fourth argument, where every
	/// other request passes false.
	/// </summary>
	private void onClickRefresh(GameObject sender)
	{
		if (m_boardType == BoardType.ALL_USER)
		{
			WeiboBoard.GetScorePage(BoardType.ALL_USER, (mapCat-1), m_pageCurAll, true, onReceiveScorePage);
		}
		else
		{			
			WeiboBoard.GetScorePage(BoardType.FRIEND_ONLY, (mapCat-1), m_pageCurFriend, true, onReceiveScorePage);
		}		
	}
	
	private void onClickNextPage(GameObject sender)
	{
		// Both buttons stay disabled until the reply arrives and onReceiveScorePage sets them from
		// the new page position.
		buttonNextPage.enabled = false;
		buttonPreviousPage.enabled = false;
		if (m_boardType == BoardType.ALL_USER)
		{
			WeiboBoard.GetScorePage(BoardType.ALL_USER, (mapCat-1), (m_pageCurAll+1), false, onReceiveScorePage);
		}
		else
		{			
			WeiboBoard.GetScorePage(BoardType.FRIEND_ONLY, (mapCat-1), (m_pageCurFriend+1), false, onReceiveScorePage);
		}
	}
	
	private void onClickPreviousPage(GameObject sender)
	{
		// The page requested is one less than the last page received on the active board, for
		// example 3 becomes 2.
		buttonNextPage.enabled = false;
		buttonPreviousPage.enabled = false;
		if (m_boardType == BoardType.ALL_USER)
		{
			WeiboBoard.GetScorePage(BoardType.ALL_USER, (mapCat-1), (m_pageCurAll-1), false, onReceiveScorePage);
		}
		else
		{			
			WeiboBoard.GetScorePage(BoardType.FRIEND_ONLY, (mapCat-1), (m_pageCurFriend-1), false, onReceiveScorePage);
		}		
	}
	
	private void onClickCloseButton (GameObject sender)
	{
		onCloseCallback();
	}
}
