using UnityEngine;

public class stop : MonoBehaviour {
	
	public Animation Race_Animation_03;

	// Use this for initialization
	void Start () {
		// Three second pause before the race animation starts.
		Invoke("delay",3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void delay(){
		Race_Animation_03.Play();
		// Restores normal speed after a win screen left time slowed.
		Time.timeScale=1;
	}
}
