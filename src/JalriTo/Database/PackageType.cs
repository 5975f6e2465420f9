namespace JalriTo.Database {
	/// <summary>
	/// Two package kinds: NORMAL is 0 and BROADCAST is 1.
	/// </summary>
	public enum PackageType {
		NORMAL,
		BROADCAST,
	}
}
