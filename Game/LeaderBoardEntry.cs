/*
 * Row prefab for the leaderboard, holding the name and score labels that LeaderBoard fills.
 */
using UnityEngine;

public class LeaderBoardEntry : MonoBehaviour {

	public UILabel playerName;
	public UILabel playerScore;
}
