/*
 * Switches the game between a menu state and two play modes, Ayala and hider. It does this by
 * enabling one of zalrenoBLAyala and zalrenoBLHider, one camera and one of the two controllers on
 * the object tagged Ayala. setGameUp runs SetGameCamera and then LoadMode, so the hider path,
 * through ChangeHider, runs LoadMode twice. Win and Lose forward to the mode component for the
 * current state. Every frame, Update watches the HiderEnemy count to start an extra spawn.
 */
using UnityEngine;

public partial class zalrenoBL : MonoBehaviour {

    public Camera cameraAyala;
    public Camera cameraHider;

    private int lastEnemyAmount;
    /// <summary>
    /// Starts at 2, the hider state, so Start sets up hider mode unless the serialized value is
    /// changed.
    /// </summary>
    public int nCurrState = 2;
        /// <summary>
        /// The state values are compared by value against nCurrState: 0 is menu, 1 is Ayala and 2
        /// is hider.
        /// </summary>
        private int STATE_MENU = 0;
        private int STATE_GAME_AYALA = 1;
        private int STATE_GAME_HIDER = 2;
    public int MAX_ENEMIES=7;
    public GameObject hiderPlayer;

	// Use this for initialization
	void Awake () {
		
	}

    void Start()
    {
        setGameUp();
    	
    }

    public void setGameUp()
    {    
        SetScript();
        SetGameCamera();
        LoadMode();
    }

    public void ChangeToMainMenu()
    {
    	nCurrState=STATE_MENU;
    	LoadMode();
    }
    public void destroyAllHiderEnemies(){
        GameObject[] arrhider = GameObject.FindGameObjectsWithTag("HiderEnemy");

        for(int i=0;i<arrhider.Length;i++){
            Destroy(arrhider[i]);
        }

    }
   
    public void ChangeToHiderMode()
    {
    	nCurrState=STATE_GAME_HIDER;
        // Enemies left from the Ayala round are cleared before the hider round is set up.
        destroyAllHiderEnemies();
        setGameUp();

    }

    public void SetGameCamera()
    {
        if (nCurrState == STATE_GAME_AYALA) {
            ChangeAyala();
        } else if (nCurrState == STATE_GAME_HIDER) {
            ChangeHider();
        }
    }
    
    public void SetScript() {        
    }

    public void ChangeAyala() {
        LoadMode();
        (GetComponent(typeof(zalrenoBLAyala)) as zalrenoBLAyala).enabled=true;
        (GetComponent(typeof(zalrenoBLHider)) as zalrenoBLHider).enabled=false;
        RemoveHider();
    }
    
    public void ChangeHider() {
        AddHider();
        LoadMode();
        (GetComponent(typeof(zalrenoBLAyala)) as zalrenoBLAyala).enabled=false;
        (GetComponent(typeof(zalrenoBLHider)) as zalrenoBLHider).enabled=true;
    }
    
    public void LoadMode()
    {
        // Any state other than menu sets the camera and the controller; the menu state leaves the
        // scene by loading level 0.
        if (nCurrState != STATE_MENU) {

            ChangeActiveCamera();
            ChangeActiveController();
        } else
            MenuLoader();
    }

    public void MenuLoader()
    {
        Application.LoadLevel(0);
    }

    public void ChangeActiveCamera()
    {
        if (nCurrState == STATE_GAME_AYALA) {
            cameraAyala.enabled=true;
            if (cameraHider != null) {
                cameraHider.enabled=false;
            }
        } else if (nCurrState == STATE_GAME_HIDER) {
            // cameraHider is not touched here; AddHider is what turns it on.
            cameraAyala.enabled=false;
        }

    }

    /// <summary>
    /// Needs an object tagged Ayala carrying both zalrenoInput and zalrenoAyalaEnemy; exactly one
    /// of the two is enabled per mode.
    /// </summary>
    public void ChangeActiveController()
    {        
        GameObject player = GameObject.FindWithTag("Ayala");
        
        if (nCurrState == STATE_GAME_AYALA) {
            (player.GetComponent(typeof(zalrenoInput)) as zalrenoInput).enabled=true;
            (player.GetComponent(typeof(zalrenoAyalaEnemy)) as zalrenoAyalaEnemy).enabled=false;
            // Together with ChangeAyala, this runs RemoveHider twice when entering Ayala mode.
            RemoveHider();
        } else if (nCurrState == STATE_GAME_HIDER) {
            (player.GetComponent(typeof(zalrenoInput)) as zalrenoInput).enabled=false;
            (player.GetComponent(typeof(zalrenoAyalaEnemy)) as zalrenoAyalaEnemy).enabled=true;
        }
    }

    public void RemoveHider()
    {

        // Both the camera switch and the Destroy run only when cameraHider is assigned.
        if (cameraHider != null) {
            cameraHider.enabled=false;
            Destroy(hiderPlayer.gameObject);
        }
    }
    
    /// <summary>
    /// Turns cameraHider on when it is set, as RemoveHider turns it off, and spawns the hider player.
    /// </summary>
    public void AddHider()
    {
        if (cameraHider != null) {
            cameraHider.enabled=true;
        }
        SpawnHiderPlayer();
    }
    
    public void SpawnHiderPlayer()
    {
        Instantiate(hiderPlayer,transform.position,transform.rotation);
    }
    
    public void KillHiderPlayer()
    {
        RemoveHider();
    }
    
    public void WinAyala()
    {
    }
    
    public void WinHider()
    {
    }
    
    /// <summary>
    /// Lose on zalrenoBLAyala is a coroutine, so it must be started rather than called.
    /// </summary>
    public void LoseAyala()
    {
        zalrenoBLAyala game = gameObject.GetComponent(typeof(zalrenoBLAyala)) as zalrenoBLAyala;
        
        StartCoroutine(game.Lose());
        
        
    }

    public void LoseHider()
    {
    }

    public void Win()
    {
        if (nCurrState == STATE_GAME_AYALA) {
            (GetComponent(typeof(zalrenoBLAyala)) as zalrenoBLAyala).Win();
        } else if (nCurrState == STATE_GAME_HIDER) {
            (GetComponent(typeof(zalrenoBLHider)) as zalrenoBLHider).Win();
        }
    }
    
    public void Lose()
    {
        if (nCurrState == STATE_GAME_AYALA) {
            // Ayala's Lose is a coroutine, so it is started; the hider's Lose is a plain method
            // call.
            StartCoroutine((GetComponent(typeof(zalrenoBLAyala)) as zalrenoBLAyala).Lose());
        } else if (nCurrState == STATE_GAME_HIDER) {
            (GetComponent(typeof(zalrenoBLHider)) as zalrenoBLHider).Lose();
        }
    }
    
    public void SpawnHider(int nID)
    {
    	Debug.Log("SpawnHider");
		// nID is not read; the spawner used is always the one tagged spawner_3.
		GameObject myspawner = GameObject.FindGameObjectWithTag("spawner_3");
		zalrenoSpawner scrSpawn = myspawner.GetComponent(typeof(zalrenoSpawner)) as zalrenoSpawner;
		scrSpawn.Spawn();
    }
    
    public void CheckEnemyAmount()
    {
        GameObject[] arrEnemies = GameObject.FindGameObjectsWithTag("HiderEnemy");

        // Fires only on the frame the halved count reaches MAX_ENEMIES from below. With
        // MAX_ENEMIES 7, 14 tagged objects give 7, and if the last frame saw 6, one SpawnHider
        // call follows; staying at 7 does not repeat it.
        if((arrEnemies.Length/2)==MAX_ENEMIES && lastEnemyAmount<(arrEnemies.Length/2) ){
            Debug.Log("unleash the Hunds");
            SpawnHider(3);
        }
        // Stored halved, so the comparison above works on the same scale.
        lastEnemyAmount=(arrEnemies.Length/2);

    }

    public void Update()
    {
        CheckEnemyAmount();
    }

   
}
