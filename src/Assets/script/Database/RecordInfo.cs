/*
 * Data record pairing user info with an id, ranking and paging values.
 */
namespace JalriTo.Board.Database
{
	public class RecordInfo
	{
		public UserInfo info;
		public long id;
		public int ranking;
		public int page;
		public int pageSize;
	}

}
