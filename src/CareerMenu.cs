/*
 * Draws the career screen with Unity's immediate-mode GUI, choosing one of three views on each
 * OnGUI call. It shows a reset confirmation when wantToReset is 1, a name-entry form until the
 * HumanPlayerNameSet preference is 1, and the career menu otherwise. Name, cash and the name-set
 * flag live in PlayerPrefs. LeagueData, GarrageManager, InGameGUI, MainMenu, LeagueTable and
 * GeneralManager are reached as components on the menu object found in Awake. Navigation works by
 * enabling and disabling those components, so only the enabled ones draw.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class CareerMenu : MonoBehaviour
{
    public GameObject menu;
    public string playerName = "Enter name";
    public int playerNameSet;
    public int inGarrage;
    public int wantToReset;
    /// <summary>
    /// Percent-of-screen units: on a 1920-pixel-wide screen, 25 * GuiScaleX is 480 pixels. Both
    /// values are computed once, when the component is constructed.
    /// </summary>
    float GuiScaleX = Screen.width / 100f;
    float GuiScaleY = Screen.height / 100f;
    
    
    public virtual void Awake()
    {
        menu = GameObject.Find("menu");
        playerName = PlayerPrefs.GetString("HumanPlayerName");
        // The menu always opens outside the garage view, and the saved name is reloaded so the
        // text field shows it.
        inGarrage = 0;
    }
       
    public virtual void OnGUI()
    {
        
        if(wantToReset == 1)
        {//Confirm career reset?
            // Clearing the name-set flag and cash, then resetting the league and garage parts,
            // sends the next OnGUI call to the name-entry form.
            if(GUI.Button(new Rect(25 * GuiScaleX, 50 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "Reset career"))
            {//UI Input

                PlayerPrefs.SetInt("HumanPlayerNameSet", 0);
                PlayerPrefs.SetInt("PlayerCash", 0);
                (menu.GetComponent("LeagueData") as LeagueData).reset();
                (menu.GetComponent("GarrageManager") as GarrageManager).resetParts();
                wantToReset = 0;
            }


            if (GUI.Button(new Rect(60 * GuiScaleX, 50 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "Back"))
            {
                wantToReset = 0;
            }

        }
        else
        {
            // Read from PlayerPrefs on every GUI call, so a change made by the reset or OK buttons
            // shows at once.
            playerNameSet = PlayerPrefs.GetInt("HumanPlayerNameSet");

            if (playerNameSet != 1)
            {//New career user
                GUI.Label(new Rect(60, 100, 200, 20), "Player name");
                // TextField caps input at 25 characters. The name is saved on every GUI call while
                // the form is shown, not only when OK is pressed.
                playerName = GUI.TextField(new Rect(60, 130, 200, 20), playerName, 25);
                PlayerPrefs.SetString("HumanPlayerName", playerName);

                // Confirming starts a fresh career with zero cash and a reset league.
                if (GUI.Button(new Rect(130, 260, 100, 50), "OK"))
                {
                    playerNameSet = 1;
                    PlayerPrefs.SetInt("HumanPlayerNameSet", 1);
                    PlayerPrefs.SetInt("PlayerCash", 0);

                    (menu.GetComponent("LeagueData") as LeagueData).reset();
                }
            }
            else
            {//Career user

                //Show current player cash
                GUI.Label(new Rect(82 * GuiScaleX, 12 * GuiScaleY, 20 * GuiScaleX, 20 * GuiScaleY), "Cash  " + PlayerPrefs.GetInt("PlayerCash") + "   $");

                // While in the garage, only Done is drawn. It clears both this flag and
                // GarrageManager's own inGarrage.
                if (inGarrage != 0)
                {

                    if (GUI.Button(new Rect(5 * GuiScaleX, 5 * GuiScaleY, 20 * GuiScaleX, 25 * GuiScaleY), "Done"))
                    {
                        inGarrage = 0;
                        (menu.GetComponent("GarrageManager") as GarrageManager).inGarrage = false;
                    }

                }
                else
                {

                    GUI.Box(new Rect(15 * GuiScaleX, 10 * GuiScaleY, 70 * GuiScaleX, 75 * GuiScaleY), "Career Menu");

                    // Hands control to the race: the in-game GUI is enabled and this menu disabled
                    // before GeneralManager starts the league race.
                    if (GUI.Button(new Rect(40 * GuiScaleX, 20 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "Start race"))
                    {
                        (menu.GetComponent("InGameGUI") as InGameGUI).enabled = true;
                        (menu.GetComponent("MainMenu") as MainMenu).enabled = false;
                        (menu.GetComponent("CareerMenu") as CareerMenu).enabled = false;

                        (menu.GetComponent("GeneralManager") as GeneralManager).startLeagueRace();


                    }

                    if (GUI.Button(new Rect(25 * GuiScaleX, 40 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "Garage"))
                    {
                        inGarrage = 1;
                        (menu.GetComponent("GarrageManager") as GarrageManager).enter();
                    }

                    if (GUI.Button(new Rect(25 * GuiScaleX, 60 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "League table"))
                    {
                        (menu.GetComponent("InGameGUI") as InGameGUI).enabled = false;
                        (menu.GetComponent("MainMenu") as MainMenu).enabled = false;
                        (menu.GetComponent("CareerMenu") as CareerMenu).enabled = false;
                        (menu.GetComponent("LeagueTable") as LeagueTable).enabled = true;
                    }

                    // Only sets the flag; the reset itself waits for confirmation in the view
                    // drawn next.
                    if (GUI.Button(new Rect(55 * GuiScaleX, 40 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "Reset Career"))
                    {
                        wantToReset = 1;
                    }

                    if (GUI.Button(new Rect(55 * GuiScaleX, 60 * GuiScaleY, 20 * GuiScaleX, 15 * GuiScaleY), "Main Menu"))
                    {
                        (menu.GetComponent("InGameGUI") as InGameGUI).enabled = false;
                        (menu.GetComponent("MainMenu") as MainMenu).enabled = true;
                        (menu.GetComponent("CareerMenu") as CareerMenu).enabled = false;
                    }
                }

            }
        }
        
    }

    public virtual void Main()
    {
    }
}
