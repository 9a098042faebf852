/*
 * Throws a copy of the ball prefab along the tap's ray while the static ballCount, reset from
 * balls on Awake, is above zero; a tap whose nearest hit is a pause, resume, restart or home
 * collider throws nothing.
 */
using UnityEngine;

public class touchControl : MonoBehaviour {
	public static int ballCount;
	public int balls = 3;
	public GameObject ball;
	public float speed = 30f;
	RaycastHit hit;
	// Use this for initialization
	void Awake () {
		ballCount = balls;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && ballCount > 0)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 1000))
			{
				string name = hit.collider.name;
				if(name.Contains("pause") || name.Contains("resume") || name.Contains("restart") || name.Contains("home"))
				{
					return;
				}
			}
			GameObject thrown = Instantiate(ball, ray.origin, Quaternion.identity) as GameObject;
			thrown.GetComponent<Rigidbody>().velocity = ray.direction * speed;
			ballCount--;
		}
	}
}
