using UnityEngine;

public class zalrenoAyalaEnemy : MonoBehaviour {
    
    public float nSpeed=5;
    public float[] arrAngles;
    private int rotationStep;
    private int nCurrAngleIndex;
    
    /// <summary>
    /// Every MAX_STEP frames the turn direction may flip, so timing depends on frame rate.
    /// </summary>
    public int MAX_STEP=200;
    
    // Use this for initialization
    void Start () {
        //Define an array of known... path to cover every block of maze;
        arrAngles=new float[]{45,135,225,315};
    }
    
    // Update is called once per frame
    void Update () {
                
        // Three rays fan slightly around forward so the hider is seen in a narrow cone, 35 units
        // long.
        SendRay(Vector3.forward,35,Color.red);
        SendRay(new Vector3(0.1f,0,1),35,Color.green);
        SendRay(new Vector3(-0.1f,0,1),35,Color.blue);
        
        
        DoRotate();
                
    }
    
    public void DoRotate()
    {
        CheckChangeRotation();
        rotationStep++;
        if (rotationStep==MAX_STEP) {
            DrawRotation();
            rotationStep=0;
        }
        transform.Rotate(Vector3.up*nSpeed*Time.deltaTime);
    }
    
    public void DrawRotation()
    {
        //Random numb varies between 2 options
        if (Random.value>.6f) {
            nSpeed*=-1;
        }
        
    }
    
    public void CheckChangeRotation()
    {
    }
    
    public void SendRay(Vector3 direction, float leng, Color color)
    {
        
        //choose direction; local/world
        Vector3 worldDir=transform.TransformDirection(direction);
        //trasform.position is always locally updated;
        Debug.DrawRay(transform.position,worldDir*leng,color);
        
        RaycastHit hit;
        if (Physics.Raycast(transform.position,worldDir*leng,out hit,leng)) {
            //if hier
            
            if (hit.collider.tag=="Player") {
                //do LOSE
                zalrenoBLHider BLH = GameObject.Find("BL").GetComponent(typeof(zalrenoBLHider)) as zalrenoBLHider;
                StartCoroutine(BLH.Caught());
                // The hider player is destroyed on sight; a respawn, if lives remain, comes from
                // Caught. Destroy waits for the frame's end, so the collider goes off now and the
                // other rays of this frame do not catch the same hider again.
                hit.collider.enabled=false;
                Destroy(hit.collider.gameObject);
            }
        }
    }
    
}
