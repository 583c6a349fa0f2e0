/*
 * When this object, named "Boxx", is first entered, it adds five to saved "counter" and raises
 * game_gui's checkpoint message.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

	private bool Once;

	void OnTriggerEnter(Collider obj)
	{




		if (transform.name == "Boxx" && !Once) {
			Once = true;
			PlayerPrefs.SetInt("counter",PlayerPrefs.GetInt("counter")+5);
				game_gui.CheckPointMsg = true;
		}
	
	}
}
