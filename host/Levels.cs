// The level loader the host registers with the engine: each level's objects, built in code with
// the objects the scripts find by name and the inspector values they read.
public static class Levels
{
	public static void Load(int level)
	{
		switch (level)
		{
			case 0: MenuLevel.Build(); break;
		}
	}
}
