using UnityEngine;

public class Opponent : MonoBehaviour {
	public GameObject GameLose1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void wait(){

		GameLose1.SetActive (true);
		// The opponent reaching the end means the player loses; time is nearly stopped and audio
		// is paused.
		Time.timeScale = 0.001f;
		AudioListener.pause = true;

		}
	void OnTriggerEnter(Collider col)
	{

		print ("IN trigger");
		
		
		if (col.gameObject.tag == "EndPoint") {
					// With no guard here, each EndPoint entry queues another loss call.
					Invoke ("wait", 1.5f);
					
					}
		}
	}
