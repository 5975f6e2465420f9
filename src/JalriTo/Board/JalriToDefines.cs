/*
 * Shared enums and callback delegate signatures for the board layer. Results of asynchronous bind,
 * score page, friend list, score update, share, picture, user action, version and redeem requests
 * come back through these delegates. Several of them carry a callbackArg object so the caller can
 * pass its own context along.
 */
using UnityEngine;
using System.Collections.Generic;
using JalriTo.Board.Database;

namespace JalriTo.Board
{
	public enum BoardType:int
	{
		ALL_USER,
		FRIEND_ONLY
	}
	
	public enum ShareType:int
	{
		SHARE_WINANOTHER,
		SHARE_SNAPSHOT
	}
	
	

	/// <summary>
	/// The numeric order does not follow the meaning: STATE_UPDATE is 0 and STATE_NOTUPDATE is 1.
	/// Code that converts raw ints must match these exact values.
	/// </summary>
	public enum VersionStatus:int
	{
		STATE_ERROR = -1,
		STATE_NOTUPDATE = 1,
		STATE_UPDATE = 0,
	}
	
	//重点文档
	public delegate void WEIBO_REGISTER_CALLBACK (WeiboState state, long cid);

	public delegate void WEIBO_BIND_CALLBACK(WeiboState state, object callbackArg, long cid, UserInfo user);

	public delegate void WEIBO_GETSCOREPAGE_CALLBACK (WeiboState state, BoardType type, int scoreGroup, int pageSize, int page, int pageCount, List<RecordInfo> records);
	
	public delegate void WEIBO_GETFRIENDS_CALLBACK(WeiboState state, int scoreGroup, List<UserInfo> users);

	public delegate void WEIBO_UPDATESCORE_CALLBACK (WeiboState state, int scoreGroup, object callbackArg);
	
	public delegate void WEIBO_SHARE_CALLBACK (WeiboState state, object callbackArg);
	
	public delegate void WEIBO_GETPICTURE_CALLBACK (object callbackArg, Texture2D texture);
	
	///PF相关文档
	
	public delegate void SAVE_USER_ACTION_CALLBACK (int status, string userAction, string actionTime);	
	
	public delegate void UPDATE_VERSION_CALLBACK (VersionStatus state, string version, int mode, string downloadAds);
	
	public delegate void REDEEM_GOODS_USE_CODE (int status, int type, int filed);
}
