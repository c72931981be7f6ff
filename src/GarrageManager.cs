using System;
using UnityEngine;

/// <summary>
/// The garage: cash buys the next engine, brake or suspension level, which AddTorque applies when
/// the next race starts.
/// </summary>
[Serializable]
public class GarrageManager : MonoBehaviour
{
    public bool inGarrage;
    float GuiScaleX = Screen.width / 100f;
    float GuiScaleY = Screen.height / 100f;

    public virtual void enter()
    {
        inGarrage = true;
    }

    public virtual void resetParts()
    {
        PlayerPrefs.SetInt("PlayerSetEngine", 0);
        PlayerPrefs.SetInt("PlayerSetBrakes", 0);
        PlayerPrefs.SetInt("PlayerSetSuspension", 0);
    }

    public virtual void OnGUI()
    {
        // Kept below CareerMenu's Done button and to the left of its cash label.
        if (inGarrage)
        {
            partGUI("Engine", "PlayerSetEngine", 4, 35);
            partGUI("Brakes", "PlayerSetBrakes", 3, 50);
            partGUI("Suspension", "PlayerSetSuspension", 3, 65);
        }
    }

    /// <summary>
    /// The next level costs that level times 100 $; at the top level there is nothing to buy.
    /// </summary>
    private void partGUI(string part, string key, int topLevel, float y)
    {
        int level = PlayerPrefs.GetInt(key);
        int price = (level + 1) * 100;

        if (level < topLevel)
        {
            GUI.Label(new Rect(30 * GuiScaleX, y * GuiScaleY, 30 * GuiScaleX, 10 * GuiScaleY), part + " level " + level + "   next level " + price + " $");

            if (GUI.Button(new Rect(60 * GuiScaleX, y * GuiScaleY, 20 * GuiScaleX, 10 * GuiScaleY), part) && PlayerPrefs.GetInt("PlayerCash") >= price)
            {
                PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") - price);
                PlayerPrefs.SetInt(key, level + 1);
            }
        }
        else
        {
            GUI.Label(new Rect(30 * GuiScaleX, y * GuiScaleY, 30 * GuiScaleX, 10 * GuiScaleY), part + " level " + level + "   top level");
        }
    }

    public virtual void Main()
    {
    }
}
