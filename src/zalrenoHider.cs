/*
 * Moves a spawned hider along a path of nodes tagged pathNode_<path>_<node>, pausing at each node
 * for a random time. Reaching the node that matches nCurrNode advances the index, and a node
 * marked isLast sends the hider back to node 1. Touching the Ayala object makes zalrenoBL lose.
 */
using UnityEngine;
using System.Collections;

public class zalrenoHider : MonoBehaviour {
    
    public int nPathID;
    public int nCurrNode=1;
    public float nSpeed=5;
    
    private bool bIsWaiting;
    public float nMaxWaitTime = 5;
    public float nMinWaitTime = 2;
    
    
    private zalrenoBL BuisnesLogic;
    
    public float GetWaitTime()
        {
            // With the defaults 2 and 5, a Random.value of 0.5 gives 3.5 seconds.
            return nMinWaitTime+Random.value*(nMaxWaitTime-nMinWaitTime);
        }
    
    // Use this for initialization
    void Start () {
        BuisnesLogic=GameObject.FindWithTag("BL").GetComponent(typeof(zalrenoBL)) as zalrenoBL;
    }
    
    // Update is called once per frame
    void Update () {
        if (!bIsWaiting) {
            MoveStep();
        }        
    }
    
    public void MoveStep()
    {
        float movement=nSpeed*Time.deltaTime;
        
        if (GetNode() != null) {
            GameObject goNode=GetNode();
            
            // The target keeps the hider's own height, so it moves only in the horizontal plane;
            // with no matching node it stays put.
            transform.position=Vector3.MoveTowards(transform.position,
                                                   new Vector3(goNode.transform.position.x,
                                                               transform.position.y,
                                                               goNode.transform.position.z),
                                                   movement);
        }
        
    }
    
    public IEnumerator MoveToNext()
    {
        // The index moves on at once, but MoveStep stays paused until the wait ends.
        nCurrNode++;
        bIsWaiting=true;
        yield return new WaitForSeconds(GetWaitTime());
        bIsWaiting=false;
        
    }
    
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Contains("pathNode_")==true) {
            SpawnPointData nodeData=collision.gameObject.GetComponent(typeof(SpawnPointData)) as SpawnPointData;
            // For nPathID 2 and nCurrNode 3, only a node tagged pathNode_2_3 counts; all other
            // nodes are ignored.
            if (("pathNode_"+nPathID+"_"+nCurrNode)==collision.gameObject.tag) {
                if (!nodeData.isLast) {
                    StartCoroutine(MoveToNext());
                } else {
                    Debug.Log("Lose");
                    nCurrNode=1;
                }
            }
        }
        
        //BUINSES LOGIC
        if (collision.gameObject.tag=="Ayala") {
            BuisnesLogic.Lose();
        }
        
    }
    
    public GameObject GetNode()
    {
        return GameObject.FindWithTag("pathNode_"+nPathID+"_"+nCurrNode);
    }
    
    
}
