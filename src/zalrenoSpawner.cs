/*
 * Spawns hiders at a list of key times given through Init, and each new hider takes this spawner's
 * path ID. CheckTime compares the elapsed time with the current key only.
 */
using UnityEngine;

public class zalrenoSpawner : MonoBehaviour
{
	
	public GameObject hiderInstance;
	public int nSpwnPathID;
	
	private float[] arrKeyTime;
	private int nCountKeyTime=0;
	
	private bool bInit;
	private bool bIsFinish;
	
	private bool bIsEndOfKeyTimeArray;
	
	public void Init(UnityScript.Lang.Array arr){
		arrKeyTime=(float[])arr.ToBuiltin(typeof(float));
		bInit=true;
	}
	
	public void CheckTime (float time)
	{
		if (bInit==true) {
			if (!bIsFinish) {
								
				// At most one spawn happens per call: with keys 5 and 20, a first call at 21
				// spawns once and the next call spawns again.
				if (!(time < arrKeyTime [nCountKeyTime])) {
					Spawn ();
					if(nCountKeyTime+1==arrKeyTime.Length){
						bIsFinish=true;
					}else{
						nCountKeyTime ++;
					}
				}
				
			}
		}
	}
	
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	public void Spawn() {
		GameObject inst= Instantiate(hiderInstance,transform.position,transform.rotation) as GameObject;
        zalrenoHider instscript=inst.GetComponent(typeof(zalrenoHider)) as zalrenoHider ;
        instscript.nPathID=nSpwnPathID;
		
	}
}
