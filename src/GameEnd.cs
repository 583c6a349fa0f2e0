using UnityEngine;

public class GameEnd : MonoBehaviour {
	public GameObject GameWin,Failed,Failed1;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void wait(){

		GameWin.SetActive (true);
		Failed.SetActive (false);
		// A near-zero time scale freezes play while the UI still works.
		Time.timeScale = 0.001f;
	}

	void OnTriggerEnter(Collider col)
	{
		
		print ("IN trigger");
	

		if (col.gameObject.tag.Equals ("EndPoint")) {
		
			// The one-second delay lets the finish play out before the win panel shows.
			Invoke ("wait", 1f);
			
		}
	}
}
