/*
 * Lets the player turn Ayala and shoot. The horizontal axis rotates the object about the vertical
 * axis, and space casts a fan of five rays ahead and spawns the boom object at boomOrigin. Any
 * HiderEnemy hit within 35 units is destroyed.
 */
using UnityEngine;

public class zalrenoInput : MonoBehaviour {
    
    public float nSpeed=1.5f;

    public GameObject boom;
    public Transform boomOrigin;



    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
        int nSegment=1;
        
        if (Input.GetAxis("Horizontal")!=0) {

            // Only the sign of the axis counts; any push turns at full nSpeed.
            if (Input.GetAxis("Horizontal")>0) {
                //pad
                Move(nSpeed*nSegment);
            } else if (Input.GetAxis("Horizontal")<0) {
                Move(-nSpeed*nSegment);
            }
        }

        if (Input.GetKeyDown("space")) {

            SendRay(Vector3.forward,35,Color.red);
            SendRay(new Vector3(0.1f,0,1),35,Color.green);
            SendRay(new Vector3(-0.1f,0,1),35,Color.blue);

            // The five rays spread the shot sideways by up to 0.1 of the forward length on each
            // side.
            SendRay(new Vector3(0.05f,0,1),35,Color.green);
            SendRay(new Vector3(-0.05f,0,1),35,Color.blue);
            
            Instantiate(boom,boomOrigin.position,boomOrigin.rotation);
        }

    }

    public void SendRay(Vector3 direction,float leng,Color color) {

        //choose direction; local/world
        Vector3 worldDir=transform.TransformDirection(direction);
        //trasform.position is always locally updated;
        Debug.DrawRay(transform.position,worldDir*leng,color);

        RaycastHit hit;
        if (Physics.Raycast(transform.position,worldDir*leng,out hit,leng)) {
            //if hier

            if (hit.collider.tag=="HiderEnemy") {
                Destroy(hit.collider.gameObject);
            }
        }
    }

    public void Move(float val) {
        // nSpeed is in degrees per second, so 1.5 turns the object 1.5 degrees each second.
        transform.Rotate(Vector3.up*val*Time.deltaTime);
    }
}
