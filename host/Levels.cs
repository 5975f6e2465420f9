// The level loader the host registers with the engine: each level's objects, built in code with
// the objects the scripts find by name and the inspector values they read.
public static class Levels
{
	public static void Load(int level)
	{
		switch (level)
		{
			case 0: MenuLevel.Build(); break;
			case 1: case 2: case 3: case 4: RunLevel.Make(level); break;
			case 5: ShopLevel.Build(); break;
			case 8: WeiboLevels.Share(); break;
			case 9: WeiboLevels.AttackFriend(); break;
		}
	}
}
