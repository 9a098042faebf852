/*
 * Creates saved unlock flags for levels 2 to 20 with value 0 if they are missing, then shows or
 * hides the objects Lock2 to Lock10 from those flags. Awake runs before Start on the same object,
 * so every key that Start reads already exists. Only the value 1 counts as unlocked. Level 1 has
 * no key or lock here, and the flags for levels 11 to 20 are created but not read by this class.
 */
using UnityEngine;

public class PrefClass : MonoBehaviour {
	
	/// <summary>
	/// Only missing keys are written, so a flag already set to 1 is kept on every later scene load.
	/// </summary>
	void Awake () {
		if (!PlayerPrefs.HasKey("Level2")){
			PlayerPrefs.SetInt("Level2" ,0);
		}
		if (!PlayerPrefs.HasKey("Level3")){
			PlayerPrefs.SetInt("Level3" ,0);
		}
		if (!PlayerPrefs.HasKey("Level4")){
			PlayerPrefs.SetInt("Level4" ,0);
		}
		if (!PlayerPrefs.HasKey("Level5")){
			PlayerPrefs.SetInt("Level5" ,0);
		}
		if (!PlayerPrefs.HasKey("Level6")){
			PlayerPrefs.SetInt("Level6" ,0);
		}
		if (!PlayerPrefs.HasKey("Level7")){
			PlayerPrefs.SetInt("Level7" ,0);
		}
		if (!PlayerPrefs.HasKey("Level8")){
			PlayerPrefs.SetInt("Level8" ,0);
		}
		if (!PlayerPrefs.HasKey("Level9")){
			PlayerPrefs.SetInt("Level9" ,0);
		}
		if (!PlayerPrefs.HasKey("Level10")){
			PlayerPrefs.SetInt("Level10" ,0);
		}
		if (!PlayerPrefs.HasKey("Level11")){
			PlayerPrefs.SetInt("Level11" ,0);
		}
		if (!PlayerPrefs.HasKey("Level12")){
			PlayerPrefs.SetInt("Level12" ,0);
		}
		if (!PlayerPrefs.HasKey("Level13")){
			PlayerPrefs.SetInt("Level13" ,0);
		}
		if (!PlayerPrefs.HasKey("Level14")){
			PlayerPrefs.SetInt("Level14" ,0);
		}
		if (!PlayerPrefs.HasKey("Level15")){
			PlayerPrefs.SetInt("Level15" ,0);
		}
		if (!PlayerPrefs.HasKey("Level16")){
			PlayerPrefs.SetInt("Level16" ,0);
		}
		if (!PlayerPrefs.HasKey("Level17")){
			PlayerPrefs.SetInt("Level17" ,0);
		}
		if (!PlayerPrefs.HasKey("Level18")){
			PlayerPrefs.SetInt("Level18" ,0);
		}
		if (!PlayerPrefs.HasKey("Level19")){
			PlayerPrefs.SetInt("Level19" ,0);
		}
		if (!PlayerPrefs.HasKey("Level20")){
			PlayerPrefs.SetInt("Level20" ,0);
		}
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects, so each Lock object must be active when the
	/// scene loads or the call returns null.
	/// </summary>
	void Start(){
		// Unlock depending on the saved flag of each level
		if(PlayerPrefs.GetInt("Level2") == 1){
			// A flag of 1 hides the lock, so level 2 can be picked.
			GameObject.Find("Lock2").SetActive(false);
		}
		else{
			// Any other value, including the seeded 0, keeps the lock visible.
			GameObject.Find("Lock2").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level3") == 1){
			GameObject.Find("Lock3").SetActive(false);
		}
		else{
			GameObject.Find("Lock3").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level4") == 1){
			GameObject.Find("Lock4").SetActive(false);
		}
		else{
			GameObject.Find("Lock4").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level5") == 1){
			GameObject.Find("Lock5").SetActive(false);
		}
		else{
			GameObject.Find("Lock5").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level6") == 1){
			GameObject.Find("Lock6").SetActive(false);
		}
		else{
			GameObject.Find("Lock6").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level7") == 1){
			GameObject.Find("Lock7").SetActive(false);
		}
		else{
			GameObject.Find("Lock7").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level8") == 1){
			GameObject.Find("Lock8").SetActive(false);
		}
		else{
			GameObject.Find("Lock8").SetActive(true);
		}
		if(PlayerPrefs.GetInt("Level9") == 1){
			GameObject.Find("Lock9").SetActive(false);
		}
		else{
			GameObject.Find("Lock9").SetActive(true);
		}
		// Level 10 is the last flag that this class turns into a lock state.
		if(PlayerPrefs.GetInt("Level10") == 1){
			GameObject.Find("Lock10").SetActive(false);
		}
		else{
			GameObject.Find("Lock10").SetActive(true);
		}
	}
}
