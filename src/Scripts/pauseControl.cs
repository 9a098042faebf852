/*
 * Handles in-game menu clicks by raycasting from the mouse and matching the hit collider's name.
 * Pause spawns the pause prefab, hides the pause button, shows an interstitial and freezes time
 * after a delay. Resume, home and restart set timeScale back to 1 before acting.
 */
using UnityEngine;

public class pauseControl : MonoBehaviour {
	bool canPaused = true;
	RaycastHit hit;
	public GameObject pausePrefab;
	GameObject currentPausePrefab;
	public GameObject gameLostPrefab;
	public Renderer pauseUIObject;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			control(Input.mousePosition);
		}
	}
	void latePause()
	{
		Time.timeScale = 0;
	}
	void control(Vector3 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		
		if(Physics.Raycast(ray, out hit, 1000))
		{
			if(hit.collider.name.Contains("pause") && canPaused)
			{
				currentPausePrefab = Instantiate(pausePrefab) as GameObject;
				// Stops further pause clicks from spawning more prefabs until resume clears it.
				canPaused = false;
				pauseUIObject.enabled=false;
				Invoke("latePause",0.6f);
				HZInterstitialAd.show("default");
				
			}
			else if(hit.collider.name.Contains("home"))
			{
				// timeScale is global and persists across scene loads, so it is reset before
				// leaving.
				Time.timeScale = 1;
				Application.LoadLevel("menu");
			}
			else if(hit.collider.name.Contains("resume"))
			{
				Time.timeScale = 1;
				pauseUIObject.enabled=true;
				canPaused = true;
				Destroy(currentPausePrefab);
			}
			else if (hit.collider.name.Contains("restart"))
			{
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
	}
}
