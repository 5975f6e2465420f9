/*
 * Picks a random tile prefab path for a cell by its theme, never a broken tile right after a wide
 * cell, and flags duck obstacles in a field.
 */
using UnityEngine;
 
public partial class csTempleRun : MonoBehaviour {
	
	string GetSimpleRandomZhangAi(stCell cell)
	{
		var cellTheme = cell.CellTheme;
		var prCell = previousCell(cell);
		// True when the preceding cell is wide, which rules out the broken tile.
		var prev = false;
		if (prCell != null && prCell.CellFlag == (int)enCellFlag.WideCell)
		{
			prev = true;
		}
		
		// Gives 0 to 9: 9 is broken, 5 to 8 duck (9 too when prev), 3 to 4 jump, 0 to 2 plain.
		var randomInt = Random.Range(0, 10);
		// Reset so that any result other than a duck obstacle leaves 0.
		m_GetSimpleRandomZhangAiResultInt = 0;
		if (cellTheme == enCellTheme.Bridge)
		{
			if (randomInt > 8 && !prev)
				return levelName + "/Prefabs/Bridge_ITileBroken";
			else if (randomInt > 4)
			{
				m_GetSimpleRandomZhangAiResultInt = 2;
				return levelName + "/Prefabs/Bridge_ITile_ObstacleDuck";
			}
			else if (randomInt > 2)
				return levelName + "/Prefabs/Bridge_ITile_ObstacleJump";
			else
				return levelName + "/Prefabs/Bridge_ITile";
		}
		else if (cellTheme == enCellTheme.Temple)
		{
			if (randomInt > 8 && !prev)
				return levelName + "/Prefabs/m_ITileBroken";
			else if (randomInt > 4)
			{
				m_GetSimpleRandomZhangAiResultInt = 2;
				return levelName + "/Prefabs/m_Itile_ObstacleDuck";
			}
			else if (randomInt > 2)
				return levelName + "/Prefabs/m_Itile_ObstacleJump";
			else
				return levelName + "/Prefabs/m_ITile";
		}
		// Themes other than Bridge and Temple get no prefab.
		return null;
	}
}
