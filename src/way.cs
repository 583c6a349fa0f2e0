/*
 * A Unity component whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class way : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
