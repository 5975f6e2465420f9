/*
 * Opens the platform's leaderboard UI whenever an OnClick message reaches this object.
 */
using UnityEngine;

public class GameCenterController : MonoBehaviour {

	private void OnClick()
	{
		Social.ShowLeaderboardUI();
	}
}
