/*
 * Pages through Panels one at a time and wraps at both ends. CurrentPanel is 1-based, so panel N
 * is array index N-1.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour {
	
	public GameObject[] Panels; 
	private int CurrentPanel = 1;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Panels[0].SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// With three panels, 3 wraps to 1; the loop then shows only the current panel and hides the
	/// rest.
	/// </summary>
	public void NextPanel () 
	{
		if (CurrentPanel < Panels.Length)
		{
			CurrentPanel ++;
		}
		else 
		{
			CurrentPanel = 1;
		}
		print (CurrentPanel);
		for(int a=0; a < Panels.Length; a++)
		{
			if (a == CurrentPanel-1)
			{
				Panels[a].SetActive(true); 
			}
			else
			{
				Panels[a].SetActive(false); 
			}
		}
	}
	/// <summary>
	/// From 1 it wraps to Panels.Length, the last panel.
	/// </summary>
	public void PrevPanel () 
	{
		if (CurrentPanel > 1)
		{
			CurrentPanel --;
		}
		else 
		{
			CurrentPanel = Panels.Length;
		}
		print (CurrentPanel);
		for(int a=0; a < Panels.Length; a++)
		{    if (a == CurrentPanel-1)
			{
				Panels[a].SetActive(true); 
			}
			else
			{
				Panels[a].SetActive(false); 
			}
		}
	}
}
