namespace JalriTo.Board
{
	// The status of a user action: what WeiboBoard.SaveUserAction is asked to do with it, and what became of it.
	public enum SAVE_USER_ACTION_STATUS
	{
		/// <summary>
		/// The values are not consecutive, so keep these numbers when converting from int.
		/// </summary>
		NO_NETWORK = -1,
		POST_THE_SERVER = 0,
		WAIT_TO_POST_THE_SERVER = 1,
		DELETE_FILE = 8
	}
}
