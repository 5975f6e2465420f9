namespace JalriTo.Database
{
	// This build's version, and the server clock as last synchronised (none yet: the local clock stands).
	public class Variables
	{
		/// <summary>
		/// These are static and not readonly, so any code can overwrite them at run time.
		/// </summary>
		public static string VERSION = "1.0";
		public static long ServerTime = 0;
		public static long LastSyncTime = 0;
	}
}
