/*
 * Moves the object each frame along local X and Z from the horizontal and vertical input axes,
 * scaled by speed and frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class Move1 : MonoBehaviour
{
    public float speed;

    public Move1()
    {
        speed = 5f;
    }

    public virtual void Update()
    {
        float moveX = Input.GetAxis("Horizontal") * Time.deltaTime * speed;
        float moveZ = Input.GetAxis("Vertical") * Time.deltaTime * speed;
        transform.Translate(moveX, 0f, moveZ);
    }

    public virtual void Main()
    {
    }

}
