using UnityEngine;

public class abjHiderPlayer : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		
	}
    
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Hider collides");
        if (collision.collider.tag=="Ayala") {
        
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
                
        if (CheckWin()==true) {
        }
                
    }
        
    public bool CheckWin()
    {
        bool isWin=false;

        // The hider wins on coming within 4 units of the world origin, the centre.
        if ((transform.position-Vector3.zero).magnitude<4) {
         // Needs an object tagged BL with zalrenoBL; Win is called on every frame the hider stays
         // inside that radius.
         zalrenoBL bl = GameObject.FindWithTag("BL").GetComponent(typeof(zalrenoBL)) as zalrenoBL;
         bl.Win();
                Debug.Log("!Hider Won");
         isWin=true;
        }
        return (isWin);
    }
    
}
