using UnityEngine;

public class Player : MonoBehaviour {
	//for gui win
	public GameObject GameWin;
	private bool isGameCompleted;
	private float Obj_timer = 1;

	public void LevleComplete(){
		GameWin.SetActive (true);
		AudioListener.pause = true;
		// Near-zero rather than zero so the game world all but freezes behind the win screen;
		// stop.cs and the splash screen set it back to 1.
		Time.timeScale = 0.001f;
		// Each finish adds 100 coins; a missing "counter" key reads as 0, so the first win stores
		// 100.
		PlayerPrefs.SetInt ("counter", PlayerPrefs.GetInt ("counter") + 100);
		//if purchse flag is load equal zero then ads will show if not then ads will not show any more.
		if (PlayerPrefs.GetInt("Removeads") == 0)
		{
			AdsManager.Instance.showUnityAdmobHeyzup ();
		}
	}


	void Update(){
		if(Obj_timer >= 0)
			Obj_timer -= Time.deltaTime;
	}

	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.tag == "EndPoint"&&!isGameCompleted){
			isGameCompleted = true;
			// The flag stops repeat triggers from queuing the win screen more than once during the
			// 0.2 second delay.
			Invoke ("LevleComplete", 0.2f);
		}
	}
	void OnCollisionStay(Collision obj){
		// Obj_timer counts down from 1 in Update, so hits register at most about once a second.
		if (obj.gameObject.tag == "game" && Obj_timer <= 0) {
			Obj_timer = 1 ; 
			Handheld.Vibrate ();
			// Drains 0.001 from "chance" every 0.01 seconds until healthStop runs one second
			// later.
			InvokeRepeating ("health", 0f, .01f);
			Invoke ("healthStop", 1);
			game_gui.msg = true;
		}
	}
	void OnTriggerStay(Collider obj){
		if (obj.gameObject.tag == "crashhh" && Obj_timer<=0) {
			Obj_timer = 1;
			Handheld.Vibrate ();
			PlayerPrefs.SetFloat ("chance", 0);
			PlayerPrefs.Save ();
			print ("OnTriggerStay");
		}
	}
	void health(){
		PlayerPrefs.SetFloat ("chance", PlayerPrefs.GetFloat ("chance") - 0.001f);
		PlayerPrefs.Save ();
	}
	void healthStop(){
		// Cancels only the drain, so a win call still pending goes through.
		CancelInvoke ("health");

	}
}
