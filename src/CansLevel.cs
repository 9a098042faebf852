/*
 * Runs a two-page level-selection screen. Each frame, Update hit-tests a new press against the
 * camera's GUILayer and branches on the name of the element it hits. "Next" and "Back" swap which
 * array of cans is shown, move Home, and toggle the two page buttons. They then show or hide each
 * lock on the newly shown page from PlayerPrefs flags. A "LevelN" hit stores N in the static
 * SelectedLevel and loads the gameplay scene, while "Home" loads the menu scene.
 */
using UnityEngine;

public class CansLevel : MonoBehaviour {
	
	//The camera object
	GUILayer guiSelect;
	/// <summary>
	/// Set on every handled press and cleared only when no touches remain, so a held finger
	/// triggers one hit test rather than one per frame; mouse clicks go through GetMouseButtonDown
	/// instead and do not depend on it.
	/// </summary>
	bool touching;
	
	//Level Selection Cans
	public GameObject Cameraa;
	public GameObject[] FirstTenCans;
	public GameObject[] SecondTenCans;
	public GameObject Home;
	public GameObject Next;
	public GameObject Back;
	/// <summary>
	/// Static, so the value outlives the scene load in Update and can be read by code in the
	/// gameplay scene; it holds 1 to 20, written just before cansGamePLay loads.
	/// </summary>
	public static int SelectedLevel;
	
	/// <summary>
	/// Opens on page one, with the first cans shown, the second hidden and Back hidden; Next and
	/// Home keep their scene state. No lock is refreshed here, so page-one locks only change once
	/// Back is pressed.
	/// </summary>
	void Start(){
		guiSelect = Cameraa.GetComponent<GUILayer>();
		for(int i = 0 ; i < FirstTenCans.Length ; i++){
			FirstTenCans[i].SetActive(true);
		}
		for(int i = 0 ; i < SecondTenCans.Length ; i++){
			SecondTenCans[i].SetActive(false);
		}
		Back.SetActive(false);
	}
	
	void Update(){
		//The user is touching the screen
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && !touching)){
			touching = true;
			// A null result means no GUI element lies under the pointer, so the press is ignored;
			// each branch below repeats the same hit test and compares names.
			if(guiSelect.HitTest(Input.mousePosition) != null){
				print(guiSelect.HitTest(Input.mousePosition).name);
				if(guiSelect.HitTest(Input.mousePosition).name == "Next"){
					// Home moves to x .75 on page two and back to .25 on page one, keeping its y
					// and z.
					Home.transform.position = new Vector3(.75f ,Home.transform.position.y , Home.transform.position.z);
					Next.SetActive(false);
					Back.SetActive(true);
					for(int i = 0 ; i < FirstTenCans.Length ; i++){
						FirstTenCans[i].SetActive(false);
					}
					for(int i = 0 ; i < SecondTenCans.Length ; i++){
						SecondTenCans[i].SetActive(true);
					}
					// Locks are looked up only after the second page is activated, because
					// GameObject.Find returns active objects only. Each lock is hidden when its
					// key equals 1 and shown otherwise, which includes a key that was never saved,
					// since GetInt then returns 0.
					if(PlayerPrefs.GetInt("Level11") == 1){
						GameObject.Find("Lock11")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock11").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level12") == 1){
						GameObject.Find("Lock12")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock12").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level13") == 1){
						GameObject.Find("Lock13")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock13").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level14") == 1){
						GameObject.Find("Lock14")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock14").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level15") == 1){
						GameObject.Find("Lock15")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock15").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level16") == 1){
						GameObject.Find("Lock16")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock16").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level17") == 1){
						GameObject.Find("Lock17")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock17").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level18") == 1){
						GameObject.Find("Lock18")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock18").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level19") == 1){
						GameObject.Find("Lock19")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock19").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level20") == 1){
						GameObject.Find("Lock20")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock20").SetActive(true);
					}
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Back"){
					Home.transform.position = new Vector3(.25f ,Home.transform.position.y , Home.transform.position.z);
					Next.SetActive(true);
					Back.SetActive(false);
					for(int i = 0 ; i < FirstTenCans.Length ; i++){
						FirstTenCans[i].SetActive(true);
					}
					for(int i = 0 ; i < SecondTenCans.Length ; i++){
						SecondTenCans[i].SetActive(false);
					}
					// Page one refreshes locks for levels 2 to 10 only; no Lock1 or Level1 key is
					// read anywhere.
					if(PlayerPrefs.GetInt("Level2") == 1){
						GameObject.Find("Lock2")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock2").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level3") == 1){
						GameObject.Find("Lock3")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock3").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level4") == 1){
						GameObject.Find("Lock4")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock4").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level5") == 1){
						GameObject.Find("Lock5")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock5").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level6") == 1){
						GameObject.Find("Lock6")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock6").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level7") == 1){
						GameObject.Find("Lock7")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock7").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level8") == 1){
						GameObject.Find("Lock8")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock8").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level9") == 1){
						GameObject.Find("Lock9")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock9").SetActive(true);
					}
					if(PlayerPrefs.GetInt("Level10") == 1){
						GameObject.Find("Lock10")?.SetActive(false);
					}
					else{
						GameObject.Find("Lock10").SetActive(true);
					}
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Home"){
					// Any element named "Home" that the hit test returns loads the menu scene.
					Application.LoadLevel("menu");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level1"){
					// Each LevelN branch stores N and then loads the same gameplay scene; no
					// PlayerPrefs flag is read in these branches, so the level starts whenever its
					// element is the one returned by the hit test.
					SelectedLevel = 1;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level2"){
					SelectedLevel = 2;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level3"){
					SelectedLevel = 3;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level4"){
					SelectedLevel = 4;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level5"){
					SelectedLevel = 5;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level6"){
					SelectedLevel = 6;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level7"){
					SelectedLevel = 7;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level8"){
					SelectedLevel = 8;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level9"){
					SelectedLevel = 9;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level10"){
					SelectedLevel = 10;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level11"){
					SelectedLevel = 11;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level12"){
					SelectedLevel = 12;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level13"){
					SelectedLevel = 13;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level14"){
					SelectedLevel = 14;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level15"){
					SelectedLevel = 15;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level16"){
					SelectedLevel = 16;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level17"){
					SelectedLevel = 17;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level18"){
					SelectedLevel = 18;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level19"){
					SelectedLevel = 19;
					Application.LoadLevel("cansGamePLay");
				}
				else if(guiSelect.HitTest(Input.mousePosition).name == "Level20"){
					SelectedLevel = 20;
					Application.LoadLevel("cansGamePLay");
				}
			}
		}
		// Because this runs after the press check, a new touch is handled in the same frame it
		// sets touching. The flag then stays set until a frame with no fingers on the screen.
		if (Input.touchCount == 0){
			touching = false;
		}
	}
}
