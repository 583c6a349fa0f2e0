/*
 * Touching a Red- or Yellow-tagged trigger copies that trigger's position and rotation onto one
 * shared marker transform, found by name at Start, so the marker holds the latest checkpoint.
 */
using UnityEngine;

public class checkpoint1 : MonoBehaviour {
	public static Transform LatestPosition;
	// Use this for initialization
	void Start () {
		LatestPosition = GameObject.Find ("PlayerLastestPosition").transform;
	}
	public void OnTriggerEnter(Collider trig){
		if(trig.gameObject.tag == "Red" || trig.gameObject.tag == "Yellow"){
			LatestPosition.position = trig.gameObject.transform.position;
			LatestPosition.rotation = trig.gameObject.transform.rotation;
			print (trig.gameObject.transform.position);
		}
	}

}
