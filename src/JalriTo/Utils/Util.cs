/*
 * Static helpers for screen shape, wall-clock and estimated server time, recursive activation and
 * renderer visibility of hierarchies, and depth-first lookup of a child by name.
 */
using UnityEngine;
using JalriTo.Database;
using JalriTo.Net;

namespace JalriTo.Utils
{
	public class Util
	{

		public static TargetDeviceType GetTargetDeviceType ()
		{
			// A square screen counts as not landscape.
			if (Screen.width > Screen.height) {
				return TargetDeviceType.ANDROID_LANDSCAPE;
			}
			
			return TargetDeviceType.ANDROID;
		
		}

		public static float GetScreenRadio ()
		{
			// The result is always at least 1. Example: 1920x1080 gives 1920 / 1080 ≈ 1.778. A
			// zero-sized side divides by zero.
			float max = Mathf.Max (Screen.width, Screen.height);
			float min = Mathf.Min (Screen.width, Screen.height);
			return max / min;
		}
	
		public static  long currentTimeMillis ()
		{
			// Milliseconds since the Unix epoch in UTC, so the local time zone has no effect.
			System.DateTime currentMillisTime = System.DateTime.UtcNow;
			System.DateTime startTime = new System.DateTime (1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		
			return (long)(currentMillisTime - startTime).TotalMilliseconds;
		}
	
		public static long currentServerTimeMillis ()
		{
			// Adds the local milliseconds elapsed since Variables.LastSyncTime to
			// Variables.ServerTime. This is only meaningful if LastSyncTime was recorded with
			// currentTimeMillis.
			return Variables.ServerTime + (currentTimeMillis () - Variables.LastSyncTime);
		}
	
		public static void DeactiveObject (Transform target, bool includeSelf = true)
		{
			// Depth-first, children before their parent. Nested children are always changed;
			// includeSelf only controls the top-level target.
			for (int i = 0; i < target.childCount; i++) {
				Transform child = target.GetChild (i);
				DeactiveObject (child, true);
			}
			if (includeSelf) {
				target.gameObject.active = false;
			}
		}
	
		public static void ActiveObject (Transform target, bool includeSelf = true)
		{
			for (int i = 0; i < target.childCount; i++) {
				Transform child = target.GetChild (i);
				ActiveObject (child, true);
			}
			if (includeSelf) {
				target.gameObject.active = true;
			}
		}
	
		public static void HideObject (Transform target)
		{
			// GetComponentsInChildren also covers the target's own renderers but skips inactive
			// objects. The GameObjects themselves stay active.
			Renderer[] renderers = target.GetComponentsInChildren<Renderer> ();
			for (int j = 0; j < renderers.Length; ++j) {
				renderers [j].enabled = false;
			}
		}
	
		public static void ShowObject (Transform target)
		{
			// Same traversal as HideObject, so renderers under inactive objects stay unchanged.
			Renderer[] renderers = target.GetComponentsInChildren<Renderer> ();
			for (int j = 0; j < renderers.Length; ++j) {
				renderers [j].enabled = true;
			}
		}

		// Utility function that tries to find deep child
		public static Transform FindChild (Transform target, string name)
		{
			// Depth-first search: each child's name is tested before descending into it, and the
			// first match in that order is returned. Returns null when nothing matches.
			if (target.name == name) {
				return target;
			}
			for (int i = 0; i < target.childCount; i++) {
				Transform child = target.GetChild (i);
				if (child.name == name) {
					return child;
				} else {
					if (child.childCount > 0) {
						child = FindChild (child, name);
						if (child != null) {
							return child;
						}
					}
				}
			}
			return null;
		}
	
		public static float getAcceleration ()
		{
			// Always returns 0.
			return 0f;
		}
	}
	
}
