namespace JalriTo.Database {
	/// <summary>
	/// Panel visibility as explicit int values: Invisible is 0, Visible is 1.
	/// </summary>
	public enum PanelMode : int {
		Invisible = 0,
		Visible = 1,
	}
}
