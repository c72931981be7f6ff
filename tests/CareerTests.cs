/*
 * Drives the whole menu scene through Play: each test starts from an empty or kept PlayerPrefs
 * file, types lines that click buttons or fill the text field, and checks the screen text together
 * with the saved preferences. Play.Type runs frames until every line is taken and then one more,
 * so the string it returns is the screen after the last line took effect. The tests share the
 * PlayerPrefs file and Engine's static state, which is why Play turns off parallel runs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CareerTests
{
    [Fact]
    public void MainMenuOpensTheCareerAndShowsTheAboutText()
    {
        Play.Start();
        // The About screen replaces the main buttons, so "[Career]" must be absent until Done
        // brings the main menu back.
        string about = Play.Type("About");
        Assert.Contains("This is 3D Stunt car race BETA version.", about);
        Assert.DoesNotContain("[Career]", about);
        Assert.StartsWith("Main Menu", Play.Type("Done"));

        string career = Play.Type("Career");
        Assert.StartsWith("Player name", career);
        Assert.DoesNotContain("Main Menu", career);
        Assert.False(Play.Menu<MainMenu>().enabled);
        Assert.True(Play.Menu<CareerMenu>().enabled);
    }

    [Fact]
    public void NewCareerSavesTheNameCutTo25AndStartsWithNoCash()
    {
        Play.Start();
        // Thirty x's go into the text field, and the test expects the saved name to keep only the
        // first 25.
        Play.Type("Career", new string('x', 30));
        Assert.Equal(new string('x', 25), PlayerPrefs.GetString("HumanPlayerName"));

        // Cash is set to 500 before OK, so the expected 0 proves that confirming a new career
        // clears it rather than only starting it at 0.
        PlayerPrefs.SetInt("PlayerCash", 500);
        string screen = Play.Type("Alice", "OK");
        Assert.Equal("Alice", PlayerPrefs.GetString("HumanPlayerName"));
        Assert.Equal(1, PlayerPrefs.GetInt("HumanPlayerNameSet"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCash"));
        Assert.StartsWith("Cash  0   $", screen);
    }

    [Fact]
    public void ResetCareerAsksFirstThenClearsTheCareerAndTheParts()
    {
        Play.Start();
        Play.NewCareer();
        PlayerPrefs.SetInt("PlayerCash", 300);
        PlayerPrefs.SetInt("PlayerSetEngine", 2);
        PlayerPrefs.SetInt("PlayerSetBrakes", 1);
        PlayerPrefs.SetInt("PlayerSetSuspension", 3);

        // Back in the confirmation must leave the career untouched: the name flag stays 1 and cash
        // stays 300.
        Assert.Contains("Career Menu", Play.Type("Reset Career", "Back"));
        Assert.Equal(1, PlayerPrefs.GetInt("HumanPlayerNameSet"));
        Assert.Equal(300, PlayerPrefs.GetInt("PlayerCash"));

        Assert.StartsWith("Player name", Play.Type("Reset Career", "Reset career"));
        Assert.Equal(0, PlayerPrefs.GetInt("HumanPlayerNameSet"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerSetEngine"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerSetBrakes"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerSetSuspension"));
    }

    [Fact]
    public void MainMenuComesBackFromTheCareerAndQuitEndsTheLoop()
    {
        Play.Start();
        Play.NewCareer();
        Assert.StartsWith("Main Menu", Play.Type("Main Menu"));
        Assert.False(Play.Menu<CareerMenu>().enabled);

        Play.Type("Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LeagueTableShowsTheNewLeagueAtNoPoints()
    {
        Play.Start();
        Play.NewCareer();
        // The table reads "[Back]", the league name, then a name line and a points line for each
        // entrant, so even offsets after the first two lines are names and odd ones are points.
        string[] table = Play.Type("League table").Split(Environment.NewLine);

        Assert.Equal(new[] { "[Back]", "Stunt League" }, table.Take(2));
        string[] names = table.Skip(2).Where((line, i) => i % 2 == 0).ToArray();
        Assert.Equal(6, names.Distinct().Count());
        Assert.Contains("Alice", names);
        Assert.All(table.Skip(3).Where((line, i) => i % 2 == 0), points => Assert.Equal("0", points));
        // With every entrant at 0 points the order is the one reset wrote, so the opponents come
        // out as Rusty, Blaze, Viper, Nitro, Ace with engine levels 0, 0, 1, 2, 3.
        Assert.Equal(new[] { 0, 0, 1, 2, 3 }, names.Where(name => name != "Alice").Select(name => PlayerPrefs.GetInt("OpoTorque" + name)));

        Assert.Contains("Career Menu", Play.Type("Back"));
    }

    [Fact]
    public void AddedPointsReorderTheTableAndSurviveARestart()
    {
        Play.Start();
        Play.NewCareer();
        Play.Menu<LeagueData>().addPoints("Viper", 4);
        Play.Menu<LeagueData>().addPoints("Alice", 5);
        Play.Menu<LeagueData>().addPoints("Viper", 2);

        // Viper gets 4 + 2 = 6 and Alice 5; keepSave skips deleting the file, so LeagueData's
        // Awake reads the reordered table back from it.
        Play.Start(keepSave: true);
        LeagueEntrant[] standings = Play.Menu<LeagueData>().standings;
        Assert.Equal(new[] { "Viper", "Alice" }, standings.Take(2).Select(entrant => entrant.name));
        Assert.Equal(new[] { 6, 5, 0, 0, 0, 0 }, standings.Select(entrant => entrant.points));
    }

    [Fact]
    public void GarageSellsTheNextLevelForItsPriceUpToTheTop()
    {
        Play.Start();
        Play.NewCareer();
        PlayerPrefs.SetInt("PlayerCash", 300);
        PlayerPrefs.SetInt("PlayerSetSuspension", 3);

        // With 300 $ and engine level 0, the first buy costs 100 and leaves 200 $ and level 1,
        // whose next level is shown at 200 $.
        string screen = Play.Type("Garage", "Engine");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerSetEngine"));
        Assert.StartsWith("Cash  200   $" + Environment.NewLine + "[Done]", screen);
        Assert.Contains("Engine level 1   next level 200 $", screen);
        Assert.Contains("Suspension level 3   top level", screen);
        Assert.DoesNotContain("[Suspension]", screen);

        // The first click buys level 2 for 200 $, leaving 0; the second finds 0 below the 300 $
        // price of level 3 and changes nothing.
        Play.Type("Engine", "Engine");
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerSetEngine"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCash"));

        Assert.Contains("Career Menu", Play.Type("Done"));
        Assert.False(Play.Menu<GarrageManager>().inGarrage);
    }
}
