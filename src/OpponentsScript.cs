/*
 * On this opponent's first "EndPoint" trigger, LevleFailed runs one second later. isGameOver
 * blocks repeats, and the 0.001 time scale slows the game almost to a stop.
 */
using UnityEngine;

public class OpponentsScript : MonoBehaviour {
	public GameObject failed;

	private bool isGameOver;
	public void LevleFailed()
	{


		failed.SetActive (true);
        AudioListener.pause = true;
		Time.timeScale = 0.001f;
	}
	
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "EndPoint" && !isGameOver) {
			print("EndPoint");
			isGameOver = true;
			Invoke ("LevleFailed", 1f);
			print ("opponent1");
		}
	}
}
