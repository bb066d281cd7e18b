using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Scene index 1 is loaded on space; scene 0 is where the game screens return after a win
		// or loss.
		if (Input.GetKeyDown("space"))
		    Application.LoadLevel(1);
	}
}
