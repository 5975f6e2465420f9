// Level 0, the main menu, and the prefabs the menus load.
public static class MenuLevel
{
	public static void Build()
	{
	}

	public static void RegisterPrefabs()
	{
	}
}
