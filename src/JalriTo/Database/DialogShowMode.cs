namespace JalriTo.Database {
	/// <summary>
	/// Nine dialog transitions: four slide directions, four fade directions, and plain Fade.
	/// </summary>
	public enum DialogShowMode {
		BottomTopSlide,
		RightLeftSlide,
		TopBottomSlide,
		LeftRightSlide,
		BottomTopFade,
		RightLeftFade,
		TopBottomFade,
		LeftRightFade,
		Fade
	}
}
