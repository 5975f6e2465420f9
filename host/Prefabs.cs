// The prefabs the scripts load by path, registered with the engine's Resources.
public static class Prefabs
{
	public static void Register()
	{
		MenuLevel.RegisterPrefabs();
		RunLevel.RegisterPrefabs();
		ShopLevel.RegisterPrefabs();
		WeiboLevels.RegisterPrefabs();
	}
}
