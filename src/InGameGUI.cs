/*
 * Finds the menu object on Awake. raceOver returns to the career screen by disabling this
 * component, MainMenu and LeagueTable.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class InGameGUI : MonoBehaviour
{
    int money;
    public GameObject menu;

    public virtual void Awake()
    {
        menu = GameObject.Find("menu");
    }

    public virtual void raceOver()
    {
        (menu.GetComponent("InGameGUI") as InGameGUI).enabled = false;
        (menu.GetComponent("MainMenu") as MainMenu).enabled = false;
        (menu.GetComponent("CareerMenu") as CareerMenu).enabled = true;
        (menu.GetComponent("LeagueTable") as LeagueTable).enabled = false;
    }
    
    public virtual void OnGUI()
    {
    }

    public virtual void Main()
	{
	}
}
