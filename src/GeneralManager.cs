using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs a league race: loads the race level, names and starts the cars, and at the finish line
/// gives out the points and the player's prize.
/// </summary>
[Serializable]
public class GeneralManager : MonoBehaviour
{
    public GameObject menu; // Handy reference to the big boss the menu
    public float finishLine = 300;

    /// <summary>
    /// 0 with no race, 1 on the frame after the race level was loaded, 2 while the cars drive.
    /// </summary>
    private int raceState;
    private AddTorque[] cars;

    public virtual void Awake()
    {
        menu = GameObject.Find("menu");
    }

    public virtual void startLeagueRace()
    {
        Application.LoadLevel("race");
        raceState = 1;
    }

    public virtual void Update()
    {
        if (raceState == 1)
        {
            startCars();
        }
        else if (raceState == 2 && cars.Any(car => car.transform.position.z > finishLine))
        {
            finishRace();
        }
    }

    /// <summary>
    /// Runs once the cars' Start has, so that raceStarted and Gas are not cleared again.
    /// </summary>
    private void startCars()
    {
        string humanPlayerName = PlayerPrefs.GetString("HumanPlayerName");
        string[] opponents = (menu.GetComponent("LeagueData") as LeagueData).standings.Select(entrant => entrant.name).Where(name => name != humanPlayerName).ToArray();
        int opponent = 0;

        cars = UnityEngine.Object.FindObjectsOfType(typeof(AddTorque)).Cast<AddTorque>().ToArray();
        foreach (AddTorque car in cars)
        {
            bool isPlayer = car.gameObject.name == "PlayerCar";
            car.gameObject.name = isPlayer ? humanPlayerName : opponents[opponent++];
            car.gameObject.SendMessage("raceStarted");
            if (!isPlayer)
                car.gameObject.SendMessage("Gas");
        }
        raceState = 2;
    }

    /// <summary>
    /// Place p, 0 for the first, is worth 6 - p points, and the player also gets 100 $ a point.
    /// </summary>
    private void finishRace()
    {
        string humanPlayerName = PlayerPrefs.GetString("HumanPlayerName");
        AddTorque[] places = cars.OrderByDescending(car => car.transform.position.z).ToArray();

        for (int p = 0; p < places.Length; p++)
        {
            GameObject car = places[p].gameObject;
            (menu.GetComponent("LeagueData") as LeagueData).addPoints(car.name, 6 - p);
            if (car.name == humanPlayerName)
                PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + (6 - p) * 100);

            car.SendMessage("raceOver");
            car.SendMessage("GasStop");
            car.SendMessage("BrakeStop");
        }
        menu.SendMessage("raceOver");
        raceState = 0;
    }

    public virtual void Main()
    {
    }
}
