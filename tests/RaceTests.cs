/*
 * These xUnit tests drive the game through the Play and Engine helpers. Each test starts the game
 * and a new career, types input lines and steps frames. It then checks saved cash, league points,
 * wheel collider torques and suspension, or the camera's follow target. Race types "Start race"
 * plus the given lines and steps frames until the career menu is enabled again. It returns the
 * change in PlayerCash.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Starts a league race for a new career, types the lines, and runs frames until the career
    /// menu is back; returns the cash that the race won.
    /// </summary>
    static int Race(params string[] lines)
    {
        // Taking the cash before the race makes the return value only this race's winnings, even
        // when an earlier race in the same test already paid out.
        int cash = PlayerPrefs.GetInt("PlayerCash");
        Play.Type("Start race");
        Play.Type(lines);
        // The 5000-frame cap stops a race that never finishes from hanging the test; the assertion
        // below then fails instead.
        for (int i = 0; i < 5000 && !Play.Menu<CareerMenu>().enabled; i++)
            Engine.Frame();
        Engine.Frame();
        Assert.Contains("Career Menu", Engine.screen);
        return PlayerPrefs.GetInt("PlayerCash") - cash;
    }

    static AddTorque Car(string name)
    {
        return Play.Script<AddTorque>(GameObject.Find(name));
    }

    [Fact]
    public void LeagueRaceEndsWithPointsAndThePlayersPrize()
    {
        Play.Start();
        Play.NewCareer();
        int prize = Race("Gas");

        LeagueEntrant[] standings = Play.Menu<LeagueData>().standings;
        // The standings' points must add up to 21 after one race.
        Assert.Equal(21, standings.Sum(entrant => entrant.points));
        // The prize is the player's points times 100, so Race returning 100 means 1 point and 600
        // means 6.
        Assert.Equal(standings.Single(entrant => entrant.name == "Alice").points * 100, prize);
        Assert.True(prize > 0);
    }

    [Fact]
    public void TheTopEngineWinsAndNoGasComesLast()
    {
        Play.Start();
        Play.NewCareer();
        // With no gas typed the player earns 100, which is 1 point, the lowest place.
        Assert.Equal(100, Race());

        // The engine level set here is read when the next race starts, so the second race runs
        // with engine 4.
        PlayerPrefs.SetInt("PlayerSetEngine", 4);
        Assert.Equal(600, Race("Gas"));
    }

    [Fact]
    public void RaceStartedAppliesTheGarageToThePlayerAndOpoTorqueToOpponents()
    {
        Play.Start();
        Play.NewCareer();
        PlayerPrefs.SetInt("PlayerSetEngine", 2);
        PlayerPrefs.SetInt("PlayerSetBrakes", 1);
        PlayerPrefs.SetInt("PlayerSetSuspension", 3);
        Play.Type("Start race", "Gas");

        // With engine level 2 the player's rear torque is 110 × 1.45. The opponents get their own
        // multipliers: 1.6 for Ace and the plain 110 for Rusty.
        Assert.Equal(110 * 1.45f, Car("Alice").wheelColliderLeftRear.motorTorque);
        Assert.Equal(110 * 1.6f, Car("Ace").wheelColliderLeftRear.motorTorque);
        Assert.Equal(110f, Car("Rusty").wheelColliderLeftRear.motorTorque);
        WheelCollider wheel = Car("Alice").wheelColliderRight;
        Assert.Equal(0.25f, wheel.suspensionDistance);
        Assert.Equal(36000f, wheel.suspensionSpring.spring);
        Assert.Equal(3000f, wheel.suspensionSpring.damper);

        // Releasing gas and holding the brake with brakes level 1 gives 650 on the rear wheel.
        Play.Type("GasStop", "Brake");
        Assert.Equal(650f, Car("Alice").wheelColliderRightRear.brakeTorque);
    }

    [Fact]
    public void UpdateDrivesOnGasBrakesWhenIdleAndOnTheBrake()
    {
        Play.Start();
        Play.NewCareer();
        Play.Type("Start race", "Gas");
        AddTorque car = Car("Alice");
        WheelCollider[] wheels = { car.wheelColliderLeft, car.wheelColliderRight, car.wheelColliderLeftRear, car.wheelColliderRightRear };
        Assert.All(wheels, wheel => Assert.Equal(110f, wheel.motorTorque));
        Assert.All(wheels, wheel => Assert.Equal(0f, wheel.brakeTorque));
        Assert.True(car.rigidbody.velocity.z > 0);

        // When idle the rear wheels brake at 80 while the front wheels stay at 0.
        Play.Type("GasStop");
        Assert.All(wheels, wheel => Assert.Equal(0f, wheel.motorTorque));
        Assert.Equal(80f, car.wheelColliderLeftRear.brakeTorque);
        Assert.Equal(0f, car.wheelColliderLeft.brakeTorque);

        // While gas is held, motor torque stays at 110 even with the brake pressed.
        Play.Type("Gas", "Brake");
        Assert.Equal(110f, car.wheelColliderLeftRear.motorTorque);
        Play.Type("GasStop");
        // With the brakes at the default level and only the brake held, the rear brake torque is
        // 350.
        Assert.Equal(350f, car.wheelColliderRightRear.brakeTorque);
        Assert.Equal(0f, car.wheelColliderLeft.motorTorque);

        Play.Type("BrakeStop");
        Assert.Equal(80f, car.wheelColliderRightRear.brakeTorque);
        Assert.Equal(0f, car.wheelColliderRightRear.motorTorque);
    }

    [Fact]
    public void CameraFollowsThePlayersCarUntilJumpSwitchesToCube1()
    {
        Play.Start();
        Play.NewCareer();
        Play.Type("Start race");
        Follow follow = Play.Script<Follow>(GameObject.Find("Camera"));
        Assert.Equal(Program.playerCar.transform.position, follow.exposed);

        Transform cube = GameObject.Find("Cube1").transform;
        Play.Type("Jump");
        Assert.Equal(cube.position, follow.exposed);

        float x = cube.position.x;
        Engine.lines.Enqueue("Horizontal 1");
        Engine.Frame();
        // One frame of "Horizontal 1" should move the cube 5 × 0.02 = 0.1 along x, checked to 5
        // decimal places.
        Assert.Equal(x + 5 * 0.02f, cube.position.x, 5);

        // Pointing the switch target back at the player's car makes the next Jump restore the
        // original follow.
        Play.Script<Switch>(GameObject.Find("Camera")).switchToTarget = Program.playerCar.transform;
        Play.Type("Jump");
        Assert.Equal(Program.playerCar.transform.position, follow.exposed);
    }
}
