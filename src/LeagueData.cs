using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// One place in the league table.
/// </summary>
[Serializable]
public class LeagueEntrant
{
    public string name;
    public int points;
}

/// <summary>
/// The career's league: six entrants ordered by points, most first, saved in PlayerPrefs on every
/// change so that the table survives a restart.
/// </summary>
[Serializable]
public class LeagueData : MonoBehaviour
{
    public string leagueName = "Stunt League";
    public string[] opponentNames = { "Rusty", "Blaze", "Viper", "Nitro", "Ace" };
    /// <summary>
    /// Engine level of each opponent, which AddTorque reads from "OpoTorque" + its name.
    /// </summary>
    public int[] opponentEngines = { 0, 0, 1, 2, 3 };
    public LeagueEntrant[] standings;

    public virtual void Awake()
    {
        standings = new LeagueEntrant[6];
        for (int i = 0; i < standings.Length; i++)
        {
            standings[i] = new LeagueEntrant { name = PlayerPrefs.GetString("LeagueName" + i), points = PlayerPrefs.GetInt("LeaguePoints" + i) };
        }
    }

    /// <summary>
    /// A new league: the human player and the five opponents, all at 0 points.
    /// </summary>
    public virtual void reset()
    {
        standings[0] = new LeagueEntrant { name = PlayerPrefs.GetString("HumanPlayerName") };
        for (int i = 0; i < opponentNames.Length; i++)
        {
            standings[i + 1] = new LeagueEntrant { name = opponentNames[i] };
            PlayerPrefs.SetInt("OpoTorque" + opponentNames[i], opponentEngines[i]);
        }
        save();
    }

    public virtual void addPoints(string name, int points)
    {
        foreach (LeagueEntrant entrant in standings)
        {
            if (entrant.name == name)
                entrant.points += points;
        }
        standings = standings.OrderByDescending(entrant => entrant.points).ToArray();
        save();
    }

    private void save()
    {
        for (int i = 0; i < standings.Length; i++)
        {
            PlayerPrefs.SetString("LeagueName" + i, standings[i].name);
            PlayerPrefs.SetInt("LeaguePoints" + i, standings[i].points);
        }
    }

    public virtual void Main()
    {
    }
}
