using System;
using UnityEngine;

[Serializable]
public class Switch : MonoBehaviour
{
    public Transform switchToTarget; // OBJECT TO SWITCH TO

    public virtual void Update()
    {
        // GetButton is true on every frame the key is held, so the lookup and assignment repeat
        // while jump stays down.
        if(Input.GetButton("Jump"))
        {
            // Looks up "Cube1" by name, not switchToTarget, and needs a Follow component on this
            // same object.
            Transform target = GameObject.Find("Cube1").transform; // Find the OBJECT NAME
			(GetComponent(typeof(Follow)) as Follow).target = target;
        }
    }

    public virtual void Main()
    {
    }

}
