/*
 * Loads a gameplay scene when a click hits a collider whose name contains "can" or "target". Off
 * Android, it loads the cans scene at once, and onlyOnce blocks a second load.
 */
using UnityEngine;

public class levelSelection : MonoBehaviour {
	public RaycastHit hit;
	bool onlyOnce = false;
	// Use this for initialization
	void Start () {
		if (Application.platform != RuntimePlatform.Android)
		{
			onlyOnce = true;
			transform.Translate(30,0,0);
			Application.LoadLevel("cansGamePLay");
		}
	}
	// Update is called once per frame
	void Update () {
		// The 0.2 second guard ignores clicks made right after the scene loads.
		if(Input.GetKeyDown(KeyCode.Mouse0) && Time.timeSinceLevelLoad > 0.2f)
		{
			control (Input.mousePosition);
		}
	}
	void control(Vector3 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		
		if(Physics.Raycast(ray, out hit, 500))
		{
			if(hit.collider.name.Contains("can") && !onlyOnce)
			{
				onlyOnce = true;
				transform.Translate(30,0,0);
				Application.LoadLevel("cansGamePLay");
			}
			else if (hit.collider.name.Contains ("target") && !onlyOnce)
			{
				onlyOnce = true;
				transform.Translate(30,0,0);
				Application.LoadLevel("targetsGamePLay");
			}
		}
	}
}
