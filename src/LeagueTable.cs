/*
 * Draws a league screen with OnGUI: a Back button, the league name, and the name and points of the
 * first six entries in LeagueData's standings. Every position and size is a percentage of the
 * screen, turned into pixels through GuiScaleX and GuiScaleY. Awake finds the shared "menu"
 * object, and Start keeps this component alive across scene loads. Moving between screens works by
 * switching the enabled flags of the sibling GUI components on that object, and Back hands control
 * to CareerMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class LeagueTable : MonoBehaviour
{
    public GameObject menu; // Handy reference to the big boss the menu

    /// <summary>
    /// One percent of the screen width in pixels, so 40 * GuiScaleX is 40% across; at 1920 pixels
    /// wide that is 19.2 * 40 = 768.
    /// </summary>
    private float GuiScaleX;
    private float GuiScaleY;

    /// <summary>
    /// The screen size is read once, when the component is constructed, so the layout keeps those
    /// dimensions afterwards.
    /// </summary>
    public LeagueTable()
    {
        GuiScaleX = Screen.width / 100f;
        GuiScaleY = Screen.height / 100f;
    }

    public virtual void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    public virtual void Awake()
    {
        // Awake runs before Start and before any OnGUI call, so menu is set before it is used;
        // Find returns null when no active object is named "menu".
        menu = GameObject.Find("menu");
    }

    public virtual void OnGUI()
    {
        // Get back to earth
        if(GUI.Button(new Rect(40 * GuiScaleX,70 * GuiScaleY,20 * GuiScaleX,20 * GuiScaleY), "Back"))
        {
            // Disable the other GUI stuff
            (menu.GetComponent("InGameGUI") as InGameGUI).enabled = false;
            (menu.GetComponent("MainMenu") as MainMenu).enabled = false;
            (menu.GetComponent("CareerMenu") as CareerMenu).enabled = true;
            (menu.GetComponent("LeagueTable") as LeagueTable).enabled = false;
        }
        
        // Show the title
        GUI.Label(new Rect(40 * GuiScaleX,20 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).leagueName);
        
        // Standings must hold at least six entries, or indexing throws. Rows sit 5% apart from y
        // 35% to 60%, with the name at x 30% and the points at x 50%.
        GUI.Label(new Rect(30 * GuiScaleX,35 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[0].name);
        GUI.Label(new Rect(50 * GuiScaleX,35 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[0].points + "");
        
        GUI.Label(new Rect(30 * GuiScaleX,40 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[1].name);
        GUI.Label(new Rect(50 * GuiScaleX,40 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[1].points + "");
        
        GUI.Label(new Rect(30 * GuiScaleX,45 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[2].name);
        GUI.Label(new Rect(50 * GuiScaleX,45 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[2].points + "");
        
        GUI.Label(new Rect(30 * GuiScaleX,50 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[3].name);
        GUI.Label(new Rect(50 * GuiScaleX,50 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[3].points + "");
        
        GUI.Label(new Rect(30 * GuiScaleX,55 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[4].name);
        GUI.Label(new Rect(50 * GuiScaleX,55 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[4].points + "");
        
        GUI.Label(new Rect(30 * GuiScaleX,60 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[5].name);
        GUI.Label(new Rect(50 * GuiScaleX,60 * GuiScaleY,30 * GuiScaleX,20 * GuiScaleY), (menu.GetComponent("LeagueData") as LeagueData).standings[5].points + "");
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

}
