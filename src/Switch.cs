using System;
using UnityEngine;

[Serializable]
public class Switch : MonoBehaviour
{
    public Transform switchToTarget; // OBJECT TO SWITCH TO

    public virtual void Update()
    {
        // GetButton is true on every frame the key is held, so the assignment repeats while jump
        // stays down.
        if(Input.GetButton("Jump"))
        {
            // Needs a Follow component on this same object.
			(GetComponent(typeof(Follow)) as Follow).target = switchToTarget;
        }
    }

    public virtual void Main()
    {
    }

}
