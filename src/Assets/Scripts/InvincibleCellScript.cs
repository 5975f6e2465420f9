using UnityEngine;

// On every tile: while the hero is invincible the tile's deadly parts (the names playerCellSet kills on) let him through.
// The horse spares him obstacles only; anger invincibility also the walls of a missed turn.
public class InvincibleCellScript : MonoBehaviour
{
	static readonly string[] obstacles = { "deadObject", "Bridge.deadObject", "deadObjectOx", "bigStone", "jump.Obst", "Bridge.jump.Obst" };
	static readonly string[] turnWalls = { "TurnLeftRight", "TurnLeftRight2", "turnTdeadObject" };

	public void onChangeInvincible(bool isInvincible)
	{
		SwitchColliders(obstacles, false);
		SwitchColliders(turnWalls, !isInvincible);
	}

	public void onChangeNotInvincible()
	{
		SwitchColliders(obstacles, true);
		SwitchColliders(turnWalls, true);
	}

	void SwitchColliders(string[] names, bool on)
	{
		foreach (Collider c in GetComponentsInChildren<Collider>())
		{
			if (System.Array.IndexOf(names, c.gameObject.name) >= 0)
			{
				c.enabled = on;
			}
		}
	}
}
