using UnityEngine;

public class GoBackToMM : MonoBehaviour {
	
	//The camera object
	GUILayer guiSelect;
	bool touching;
	
	public GameObject Cameraa;
	
	void Start(){
		guiSelect = Cameraa.GetComponent<GUILayer>();
	}
	
	void Update()
	{
		//The user is touching the screen
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && !touching))
		{
			touching = true;
			if(guiSelect.HitTest(Input.mousePosition) != null){
				print(guiSelect.HitTest(Input.mousePosition).name);
				if(guiSelect.HitTest(Input.mousePosition).name == "GoBackToGameMenu"){
					Application.LoadLevel("CansLevelSelection");
				}
			}
		}
		//The user is not touching the screen
		if (Input.touchCount == 0)
		{
			touching = false;
		}
	}
}
