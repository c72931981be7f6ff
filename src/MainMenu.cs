/*
 * Shows the start screen, which is either a box with Career, About and Quit buttons or an about
 * text with a Done button, chosen by isShowingHelp. Awake finds the shared "menu" object, keeps
 * this component across loads and disables InGameGUI, CareerMenu and LeagueTable. Career hands
 * over by disabling this component and enabling CareerMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
    public GameObject menu; // Handy reference to the big boss the menu
    
    private float GuiScaleX;
    private float GuiScaleY;
    
    /// <summary>
    /// 1 shows the about text and 0 shows the menu; no other value is ever assigned.
    /// </summary>
    private int isShowingHelp;

    public MainMenu()
    {
        GuiScaleX = Screen.width / 100f;
        GuiScaleY = Screen.height / 100f;
    }

    public virtual void Start()
    {
        isShowingHelp = 0;
    }

    public virtual void Awake()
    {
        menu = GameObject.Find("menu");
        // Disabling the sibling screens in Awake happens before any of them runs OnGUI, so they do
        // not draw over the main menu in the first frame.
        UnityEngine.Object.DontDestroyOnLoad(this);
        
        (menu.GetComponent("InGameGUI") as InGameGUI).enabled = false;
        
        (menu.GetComponent("CareerMenu") as CareerMenu).enabled = false;
        
        (menu.GetComponent("LeagueTable") as LeagueTable).enabled = false;
    }

    public virtual void OnGUI()
    {
        // OnGUI runs several times per frame, and a button returns true only on its click event,
        // so a changed isShowingHelp takes effect on the next pass.
        if(isShowingHelp == 1)
        {
            // Display the about
            GUI.Label(new Rect(20 * GuiScaleX,10 * GuiScaleY,50 * GuiScaleX,60 * GuiScaleY), "This is 3D Stunt car race BETA version. \n \n Please remember as this is BETA some features are not implemented/complete. \n \n Have fun!");
            
            if(GUI.Button(new Rect(40 * GuiScaleX,80 * GuiScaleY,20 * GuiScaleX,15 * GuiScaleY), "Done"))
            {
                isShowingHelp = 0;
            }
            
        }
        else
        {
            // Display the menu
            GUI.Box(new Rect(20 * GuiScaleX,10 * GuiScaleY,60 * GuiScaleX,70 * GuiScaleY), "Main Menu");
        
            if(GUI.Button(new Rect(40 * GuiScaleX,20 * GuiScaleY,20 * GuiScaleX,15 * GuiScaleY), "Career"))
            {
                (menu.GetComponent("InGameGUI") as InGameGUI).enabled = false;
                (menu.GetComponent("MainMenu") as MainMenu).enabled = false;
                (menu.GetComponent("CareerMenu") as CareerMenu).enabled = true;
            }
        
            if(GUI.Button(new Rect(40 * GuiScaleX,40 * GuiScaleY,20 * GuiScaleX,15 * GuiScaleY), "About"))
            {
                isShowingHelp = 1;
            }
        
            if(GUI.Button(new Rect(40 * GuiScaleX,60 * GuiScaleY,20 * GuiScaleX,15 * GuiScaleY), "Quit"))
            {
                // Has no effect when running inside the editor.
                Application.Quit();
            }
        }
    }
    
    public virtual void Main()
    {
    }

}
