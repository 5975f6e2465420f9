namespace JalriTo.Database {
	/// <summary>
	/// Input gesture kinds, implicitly numbered from Click as 0 to MouseDown as 11.
	/// </summary>
	public enum GestureType {
		Click,
		Drag,
		Zoom,
		ZoomIn,
		ZoomOut,
		WipeUp,
		WipeDown,
		WipeLeft,
		WipeRight,
		LongPress,
		MouseUp,
		MouseDown,
	}
}
