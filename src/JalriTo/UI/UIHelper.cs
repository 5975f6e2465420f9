/*
 * Static helpers for NGUI screens: showing a named panel, measuring widgets in screen pixels, and
 * capturing the screen into a texture.
 */
using UnityEngine;
using JalriTo.Database;

namespace JalriTo.UI
{
	public class UIHelper
	{

		public static void ShowPanel (string uiName,string panelName)
		{
			// GameObject.Find only returns active objects. If no object has this name, the
			// GetComponent call on null throws. The object must also carry a PanelController.
			PanelController ctrl = GameObject.Find (uiName).GetComponent<PanelController> ();
			ctrl.ShowPanel (panelName);
		}
		
		public static Bounds GetScreenBound ()
		{
			// The bounds are in screen pixels. Example: 1280x720 gives center (640, 360) and size
			// (1280, 720).
			return new Bounds (new Vector3 (Screen.width * 0.5f, Screen.height * 0.5f), 
		                             new Vector3 (Screen.width, Screen.height));
		}

		public static Vector2 GetWidgetSize (UIWidget wgt)
		{
			
			// Scales only by the widget's own local x and y scale; parent scales are not applied.
			Vector2 size = wgt.relativeSize;
			size.Scale (new Vector2 (wgt.cachedTransform.localScale.x, wgt.cachedTransform.localScale.y));
			return size;
		}

		public static Vector3 GetWigetPosition (Camera cam, Transform t)
		{
			if (cam == null) {
				// A null camera falls back to Camera.main. The z of the result is the distance
				// from the camera.
				cam = Camera.main;
			}
			return cam.WorldToScreenPoint (t.position);
		}

		public static Vector4 GetWigetBounds (Transform t)
		{
			// Returns (x, y, width, height), where x and y are the lower-left corner. All four
			// stay zero when neither a parent camera nor Camera.main exists.
			Bounds relativeBound = NGUIMath.CalculateRelativeWidgetBounds (t, t);
			Vector4 v = Vector4.zero;
			Camera c = NGUITools.FindInParents<Camera> (t.gameObject);
			if (c == null) {
				c = Camera.main;		
			}
			if (c != null) {
				Vector3 pos = c.WorldToScreenPoint (t.position);
				v.x = pos.x + relativeBound.center.x - relativeBound.extents.x;
				v.y = pos.y + relativeBound.center.y - relativeBound.extents.y;
				v.z = relativeBound.extents.x * 2;
				v.w = relativeBound.extents.y * 2;
			}
			return v;
		}
		
		public static Texture2D TakeSnapShot ()
		{
			// ReadPixels copies from the active render target, so call this once the frame has
			// been rendered. Each call allocates a new texture that the caller owns.
			Texture2D m_snapTex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);	
			m_snapTex.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0, false);
			return m_snapTex;
		}
	}

}
