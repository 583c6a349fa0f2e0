// Stand-in for the bike controller's input hub: holds the flag that a respawn raises.
using UnityEngine;

public class controlHub : MonoBehaviour
{
	public bool restartBike;
}
