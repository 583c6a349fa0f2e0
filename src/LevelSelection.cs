using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	private int unlockedLevels;
	public List<GameObject> LevelsToUnlock;

	// Use this for initialization
	void Start () {
		unlockedLevels = PlayerPrefs.GetInt("levels");
		// This loop is inclusive, so a stored value of n enables n+1 buttons; the list needs more
		// than "levels" entries.
		for (int a=0; a<=unlockedLevels; a++) 
		{
			LevelsToUnlock[a].GetComponent<Button>().interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
