/*
 * If touchControl.ballCount is nonzero, gives two random children the explosive and extra-ball
 * materials and names, then removes this component so it runs only once.
 */
using UnityEngine;

public class ExplosiveCanRenamer : MonoBehaviour {
	public Transform[] totalObjects;
	public Material explosiveMaterial;
	public Material extraBallMaterial;
	// Use this for initialization
	void Start () {
		if(touchControl.ballCount == 0)
			return;
		totalObjects = gameObject.GetComponentsInChildren<Transform>();
		// Indices run from 1 to Length-1, and if both picks match, that child ends up "extra".
		int randomIndex = Random.Range(1, totalObjects.Length);
		int randomIndex1 = Random.Range (1, totalObjects.Length);

		totalObjects[randomIndex].renderer.material = explosiveMaterial;
		totalObjects[randomIndex1].renderer.material = extraBallMaterial;

		totalObjects[randomIndex].name = "explosive";
		totalObjects[randomIndex1].name = "extra";

		Destroy (this);
	}
}
