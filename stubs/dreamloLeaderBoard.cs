// Stand-in for the dreamlo leaderboard (a game's server): the scores are kept in a plain text file, one
// "name<TAB>score" line each, at `path`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
	public struct Score
	{
		public string playerName;
		public int score;
	}

	public string path = "leaderboard.txt";
	public event Action ScoreRefreshedEvent = () => { };
	public event Action NetworkErrorEvent = () => { };
	List<Score> scores = new List<Score>();

	public void AddScore(string playerName, int totalScore)
	{
		File.AppendAllText(path, playerName + "\t" + totalScore + "\n");
		LoadScores();
	}

	public void LoadScores()
	{
		try
		{
			scores = File.ReadAllLines(path).Select(line => line.Split('\t'))
				.Select(f => new Score { playerName = f[0], score = int.Parse(f[1]) }).ToList();
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			NetworkErrorEvent();
			return;
		}
		ScoreRefreshedEvent();
	}

	public List<Score> ToListHighToLow() { return scores.OrderByDescending(s => s.score).ToList(); }
}
