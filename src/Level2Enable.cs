/*
 * In Awake, before other scripts start, enables the start and end markers of the chosen level. It
 * moves the player onto the start marker and the particle system onto the end marker. Level 0 is
 * treated as 1, and level N uses child N-1 of each parent.
 */
using UnityEngine;

public class Level2Enable : MonoBehaviour {
	
	public GameObject LevelStart;
	public GameObject LevelEnd;
	public GameObject Player;
	public GameObject PSystem;
	
	#region MonoCallbacks

		void Awake () {
		
		if (GameMenu.Level == 0) {
		GameMenu.Level =1 ;
		}
		
		print ("GameMenu.level"+GameMenu.Level);
		LevelStart.transform.GetChild(GameMenu.Level-1).gameObject.SetActive (true);
		LevelEnd.transform.GetChild (GameMenu.Level-1).gameObject.SetActive (true);
		
		Player.transform.position = LevelStart.transform.GetChild (GameMenu.Level - 1).position;
		Player.transform.rotation = LevelStart.transform.GetChild(GameMenu.Level-1).rotation;
		
		PSystem.transform.position = LevelEnd.transform.GetChild (GameMenu.Level - 1).position;
		PSystem.transform.rotation = LevelEnd.transform.GetChild (GameMenu.Level - 1).rotation;
		}

	#endregion
}
