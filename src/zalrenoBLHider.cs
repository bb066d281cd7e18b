/*
 * Tracks the hider player's lives for the hider round. Caught is started as a coroutine by
 * zalrenoAyalaEnemy; it respawns the player through zalrenoBL until the lives run out, then shows
 * the loss and returns to level 0.
 */
using UnityEngine;
using System.Collections;

public class zalrenoBLHider : MonoBehaviour {

	public int nLife = 3;
	private zalrenoBL BL;
	private bool isSpawnLose;

	
	// Use this for initialization
	void Start () {
		BL=GetComponent(typeof(zalrenoBL)) as zalrenoBL;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
	public void Respawn()
	{
		BL.SpawnHiderPlayer();
	} 
	
	public void SpwanHiders ()
    {
		   
	} 

    public void Win()
    {
    	GameObject obj = GameObject.Find("WinScreenAyala");
		
		StartCoroutine((obj.GetComponent(typeof(galvivelWinScreen)) as galvivelWinScreen).InitWinner(true));
        
        
    }
    
    public IEnumerator Caught()
    {   	
    	nLife--;
    	// With nLife 3, the first two catches respawn the player and the third leads to the loss.
    	if(nLife>0){
			Respawn();
		}else{
			// isSpawnLose keeps later catches from repeating the loss.
			if(!isSpawnLose){
				Lose();
				
				GameObject loseScreen = GameObject.FindWithTag("LoseCamera");
				loseScreen.camera.enabled=true;
				
				isSpawnLose=true;
				
				yield return new WaitForSeconds(5);
				Application.LoadLevel(0);
			}
				
		}
    }

    public void Lose()
    {
    	GameObject obj = GameObject.Find("WinScreenAyala");
		StartCoroutine((obj.GetComponent(typeof(galvivelWinScreen)) as galvivelWinScreen).InitWinner(false));
    }
}
