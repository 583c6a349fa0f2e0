using UnityEngine;

public class GUISounds : MonoBehaviour {

	public AudioClip ButtonClick;

	#region MonoCallbacks
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion

	/// <summary>
	/// Reuses this object's single AudioSource, so a new click cuts off any click still playing.
	/// </summary>
	public void ButtonClicked(){
		GetComponent<AudioSource> ().clip = ButtonClick;
		GetComponent<AudioSource> ().Play ();
	}
}
