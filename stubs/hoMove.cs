// Stand-in for the opponents' path-walker: a plain component that GamePlay enables.
using UnityEngine;

public class hoMove : MonoBehaviour
{
}
