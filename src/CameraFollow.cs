/*
 * Holds only empty Update and Main methods, so it does nothing.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class CameraFollow : MonoBehaviour
{
    public virtual void Update()
	{

    }

	public virtual void Main()
	{
    }
}
