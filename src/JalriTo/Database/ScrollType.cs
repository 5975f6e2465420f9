namespace JalriTo.Database {
	/// <summary>
	/// Scroll axis choice: Horz is 0 and Vert is 1.
	/// </summary>
	public enum ScrollType {
		Horz,
		Vert,
	}
}
