using UnityEngine;

namespace JalriTo.Utils
{
	// Debug messages of the framework.
	public class ScreenLog
	{
		/// <summary>
		/// Forwards to Debug.Log unchanged, with no filtering or formatting added.
		/// </summary>
		public static void Log(string message)
		{
			Debug.Log(message);
		}
	}
}
