/*
 * Spins its object every frame by speed degrees around one local axis, chosen by Around, so the
 * turning rate depends on the frame rate.
 */
using UnityEngine;

public class RotorsRotate : MonoBehaviour
{
    private void Update()
    {
        switch (Around)
        {
        case RotateAround.Around_X:
            transform.Rotate(speed,0,0);
            break;

        case RotateAround.Around_Y:
            transform.Rotate(0f, speed, 0f);
            break;

        case RotateAround.Around_Z:
            transform.Rotate(0f, 0f, speed);
            break;
        }
    }

    public float speed;

    public RotateAround Around;

    public enum RotateAround
    {
        Around_X,

        Around_Y,

        Around_Z
    }
}
