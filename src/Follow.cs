/*
 * Each frame, turns this object to face target and copies target's position into exposed.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Follow : MonoBehaviour
{
    public Transform target;
    public Vector3 exposed;

    public virtual void Update()
	{
        transform.LookAt(target);
        exposed = target.position;
    }

	public virtual void Main()
	{
	}
}
