/*
 * Runs the Ayala round: a timer counts down from MAX_TIME, and each frame the elapsed time goes to
 * the spawners, which release hiders at their key times. Reaching zero shows the win screen and
 * switches zalrenoBL to hider mode. Lose shows the loss screen, stops spawning and reloads level 0
 * after five seconds.
 */
using UnityEngine;
using System.Collections;

public class zalrenoBLAyala : MonoBehaviour {
	
	private zalrenoBL BL;
	private bool bEndGame;
	public float MAX_TIME = 90;
	private float dblTimer ;
	public zalrenoSpawner[] arrSpawners;

	//variable defines path to spawn
	public float[] arrTimeCode_0;
	public float[] arrTimeCode_1;
	public float[] arrTimeCode_2;
	public float[] arrTimeCode_3;

	/// <summary>
	/// Needs at least four spawners; spawner i gets arrTimeCode_i.
	/// </summary>
	public void InitSpawners(){	

		arrSpawners[0].Init(arrTimeCode_0);
		arrSpawners[1].Init(arrTimeCode_1);
		arrSpawners[2].Init(arrTimeCode_2);
		arrSpawners[3].Init(arrTimeCode_3);

	}
	
	public void UpdateSpawner(float time){
	
		for(int i=0;i<arrSpawners.Length;i++){

				arrSpawners[i].CheckTime(time);		
		}
	
	}
	
	// Use this for initialization
	void Start () {
		dblTimer=MAX_TIME;
		BL=GetComponent(typeof(zalrenoBL)) as zalrenoBL;
		InitSpawners();
	}

	public float GetTimePassed()
		{
			return MAX_TIME-dblTimer;
		}
	// Update is called once per frame
	void Update () {
		dblTimer-=Time.deltaTime;
		
		// ChangeToHiderMode disables this component, so Win does not repeat on later frames.
		if(dblTimer<=0){
			Win();
		}
		
		if(!bEndGame)
			UpdateSpawner(GetTimePassed());
	}
	
	

	public void CatchEnemy (GameObject enemy)
	{
		Destroy(enemy);

	}

	public IEnumerator Lose ()
	{
		Debug.Log("zalrenoBLAyala Lose Ayala");
		
		GameObject obj = GameObject.Find("WinScreenAyala");
		StartCoroutine((obj.GetComponent(typeof(galvivelWinScreen)) as galvivelWinScreen).InitWinner(false));
		bEndGame=true;
		yield return new WaitForSeconds(5);
		Application.LoadLevel(0);
	}	


	public void Win ()
	{
		
		GameObject obj = GameObject.Find("WinScreenAyala");
		
		StartCoroutine((obj.GetComponent(typeof(galvivelWinScreen)) as galvivelWinScreen).InitWinner(true));
	
		bEndGame=false;
		BL.ChangeToHiderMode();
	}
}
