/*
 * Drives the main menu. Each click is raycast into the scene, and the hit collider's name picks an
 * action: play, sound toggle, rate or more games. Escape quits. Every frame, the static soundvalue
 * sets which sound button is visible and the AudioListener volume, so the choice outlives scene
 * reloads.
 */
using UnityEngine;
using System.Diagnostics;

public class mainMenu : MonoBehaviour {
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	private UnityEngine.SocialPlatforms.ILeaderboard leaderboard;
	public Vector3 originalLocation;
	public static bool isRecording;
	public Vector3 creditslocation = new Vector3(30.5f,1f,-10f);
	public GameObject soundButton;
	public GameObject muteButton;
	public RaycastHit hit;
	public string moreUrl;
	public string reviewUrl;
	/// <summary>
	/// 1 means sound on and 0 means muted; any other value leaves the buttons and volume unchanged.
	/// </summary>
	static int soundvalue = 1;

	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// On a successful authentication result, creates a leaderboard and sets its id; otherwise it
	/// only logs.
	/// </summary>
	void ProcessAuthentication (bool success) {
		if (success) {
			UnityEngine.Debug.Log ("Auth Successful");
			leaderboard = UnityEngine.Social.CreateLeaderboard();
			leaderboard.id = "com.example.GCtest";
			UnityEngine.Debug.Log(leaderboard);
		} else {
			UnityEngine.Debug.Log ("Failed to authenticate");
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			control (Input.mousePosition);
		}
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
				}
		// Runs after control in the same Update, so a sound toggle shows in that frame.
		if(soundvalue == 1) {
			soundButton.SetActive(true);
			muteButton.SetActive(false);
			AudioListener.volume = 1;
		}
		else if(soundvalue == 0) {
			soundButton.SetActive(false);
			muteButton.SetActive(true);
			AudioListener.volume = 0;
		}
	}
	void control(Vector3 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		
		if(Physics.Raycast(ray, out hit, 1000))
		{
			print(hit.collider.name);
			// Branches are tested in order with Contains, so a name matching several keys takes
			// the first match.
			if(hit.collider.name.Contains("play"))
			{
				Application.LoadLevel("CansLevelSelection");
			}
			else if(hit.collider.name.Contains("Sound ON Button"))
			{
				soundvalue = 0;
			}
			else if(hit.collider.name.Contains("Sound Off Button"))
			{
				soundvalue = 1;
			}
			else if(hit.collider.name.Contains("Rate"))
			{
				string url;
					// On platforms other than iPhone and Android, no URL opens.
					if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					url = "itms-apps://itunes.apple.com/app/id000000000";
	
					
					Application.OpenURL(url);
				}else if (Application.platform == RuntimePlatform.Android)
				{
			url ="https://play.google.com/store/apps/details?id=com.example.tossgame";
					Application.OpenURL(url);
				}
			}
			else if(hit.collider.name.Contains("More"))
			{
				string url;
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					url = "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en";
					
					Application.OpenURL(url);
				}else if (Application.platform == RuntimePlatform.Android)
				{
					url = "market://details?id=com.example.cangame";
					Application.OpenURL(url);
				}
			}
		}
	}
	
	void Awake()
	{
	}
	
	void ShareToTwitter(string textToDisplay)
	{
		// Builds a tweet intent URL with the text and language escaped as query values.
		Application.OpenURL(TWITTER_ADDRESS +
		                    "?text=" + WWW.EscapeURL(textToDisplay) +
		                    "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}
	
	private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
