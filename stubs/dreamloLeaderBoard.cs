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
		try { File.AppendAllText(path, playerName + "\t" + totalScore + "\n"); }
		catch (Exception)
		{
			NetworkErrorEvent();
			return;
		}
		LoadScores();
	}

	// No file yet is an empty board; a store that can't be read, or a line that isn't "name<TAB>number", is a failed request.
	public void LoadScores()
	{
		try
		{
			scores = File.ReadAllLines(path).Select(line => line.Split('\t'))
				.Select(f => new Score { playerName = f[0], score = int.Parse(f[1]) }).ToList();
		}
		catch (FileNotFoundException) { scores = new List<Score>(); }
		catch (Exception)
		{
			NetworkErrorEvent();
			return;
		}
		ScoreRefreshedEvent();
	}

	public List<Score> ToListHighToLow() { return scores.OrderByDescending(s => s.score).ToList(); }
}
