/*
 * On Awake, keeps only the Levels entry for CansLevel.SelectedLevel active.
 */
using UnityEngine;

public class LevelDecider : MonoBehaviour {

	public GameObject[] Levels;
	
	// Use this for initialization
	void Awake () {
		int Which = CansLevel.SelectedLevel;
		for(int i = 0 ; i < Levels.Length ; i++){
			// Levels[i] is level i+1, so SelectedLevel 3 keeps only Levels[2]; an out-of-range
			// value hides all.
			if(i+1 != Which){
				Levels[i].SetActive(false);
			}
			else{
				Levels[i].SetActive(true);
			}
		}
	}
}
