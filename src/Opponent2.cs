/*
 * When this opponent first reaches a trigger tagged "EndPoint", it shows failed2 a second later,
 * mutes audio and nearly stops time.
 */
using UnityEngine;

public class Opponent2 : MonoBehaviour {
	public GameObject failed2;
	
	private bool isGameOver;
	public void LevleFailed1()
	{
		failed2.SetActive (true);
		AudioListener.pause = true;
		Time.timeScale = 0.001f;
	}
	
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "EndPoint" && !isGameOver) {
			isGameOver = true;
			Invoke ("LevleFailed1", 1f);
			print ("opponent2");
		}
	}
}
