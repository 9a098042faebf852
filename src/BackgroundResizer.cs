/*
 * Each frame, sizes the GUITexture to the screen, centred on its position.
 */
using UnityEngine;

public class BackgroundResizer : MonoBehaviour {
	void Update () {
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width/2f,-Screen.height/2f,Screen.width,Screen.height);
	}
}
