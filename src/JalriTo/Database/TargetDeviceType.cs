namespace JalriTo.Database {
	/// <summary>
	/// Device and orientation targets, valued 0 through 9, with UNKNOWN last as 9.
	/// </summary>
	public enum TargetDeviceType : int {
		IPHONE,
		IPHONE_LANDSCAPE,
		IPHONE5,
		IPHONE5_LANDSCAPE,
		IPAD,
		IPAD_LANDSCAPE,
		IOS_OTHER,
		ANDROID,
		ANDROID_LANDSCAPE,
		UNKNOWN
	}
}
