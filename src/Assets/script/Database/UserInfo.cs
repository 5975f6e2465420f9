/*
 * Player data: id, name, picture, score group, high score and four extra integers.
 */
namespace JalriTo.Board.Database
{
	public class UserInfo
	{
		public long weiboid;
		public string name;
		public string picture;
		public int scoreGroup;
		public int highscore;
		public int i_extra_0;
		public int i_extra_1;
		public int i_extra_2;
		public int i_extra_3;
	}
	
}
