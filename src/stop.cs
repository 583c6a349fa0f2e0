using UnityEngine;

public class stop : MonoBehaviour {
	
	public Animation Race_Animation_03;

	// Use this for initialization
	void Start () {
		// Normal speed first: a win or loss screen may have left time slowed, and Invoke waits in
		// scaled time.
		Time.timeScale=1;
		// Three second pause before the race animation starts.
		Invoke("delay",3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void delay(){
		Race_Animation_03.Play();
		// Normal speed again, should time have been slowed during the wait.
		Time.timeScale=1;
	}
}
