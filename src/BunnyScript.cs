using UnityEngine;

/// <summary>
/// Runner controller. Swipes from two swipe components drive jumps, slides, lane changes and corner
/// turns. Steering works by moving the lookAt target and turning the body toward it each physics
/// step.
/// </summary>
public class BunnyScript : MonoBehaviour {

    #region Public Variables
    public enum NoOfLane
    {
        twoLane,
        threeLane,
        FourLane
    }

    /// <summary>
    /// These statics are shared with other scripts and keep their values across scene reloads,
    /// which is why Start resets them.
    /// </summary>
    public static bool onGround = false;

    private SwipeControls swpc; //swipe controle script file
    private SwipeControls2 swpc2; //swipe controle script file
    public Transform lookAt; //the object will be looking always(it will not be childed with that)
    public Transform shadow; //shadow's object is attached here to do alingning
    /// <summary>
    /// Set while the runner is inside a DirectionChanger trigger. While it is set, a left or right
    /// swipe turns the runner at the corner instead of changing lane.
    /// </summary>
    public static bool directionChange = false;
    public static Transform currentPlane; // currentplane is the plane where player is running at
    public static float posZ; //to store the position z of the player can be used as offset for calculating the direction vector from the player's current pos to it's plane direction(floor tile direction)
    public static float deltaTime; // delta time to maithain speed change after timely interval
    public  GameObject deathFx; //death fx location
    public  GameObject shieldFx; //shield fx location
    public static int carrotCount; // carrotCount is the score of the player in no of carrots(Specific Goodies)
    public static GameObject lastObj; // last traped object  is the trigger of the death fx
    public static GameObject particleEffect;    // state the fx is happening now
    public GameObject shiledFxParticle; // shield vfx object, hidden when the shield is used up
    public  NoOfLane noOfLanes;
    #endregion

    #region Private Variables
    //name describes what it does!
    private float speed; // it is the player's speed that increases increamentaly with time defined in deltatime from startof the game
    /// <summary>
    /// Lateral target in lookAt's local space. Two lanes use -0.375 and 0.375. Three lanes use
    /// -0.75, 0 and 0.75. Four lanes use -0.75, -0.375, 0.375 and 0.75. Lane logic compares these
    /// exact float values, so new values must match the literals used in MoveLeft and MoveRight.
    /// </summary>
    private float targetx; // it is the value where the player movs to perform the rightand left movement depending on the number of lanes and it's current position
    /// <summary>
    /// Latch so speed grows once per ten-second window, not on every physics step inside that
    /// window.
    /// </summary>
    private bool oneTime;   //to perform the movement of the player once per swipeon the screen
    private Rigidbody rigd; //gives us the access to the rigidbody component of the parent
    private Animation anim; //gives us the access to the animation component of the parent
    #endregion

    #region Unity Function
    // Use this for initialization
    void Start()
    {
        // Statics keep their values across a restart, so the score, timer, ground flag and corner
        // flag are reset here.
        carrotCount = 0;
        deltaTime = 0;
        oneTime = true;
        // Starting forward step per physics tick. It is capped at about 0.5 further down.
        speed = 0.2f;
        onGround = false;
        directionChange = false;
        // Runs start in the centre lane (0). Two-lane mode has no 0 lane, so its first swipe snaps
        // the runner to a side.
        targetx = -0f;
        rigd = GetComponent<Rigidbody>();
        swpc = GetComponent<SwipeControls>();
        swpc2 = GetComponent<SwipeControls2>();
        anim = GetComponent<Animation>();
        // These animation names must exist on the Animation component, because the indexer is used
        // without a check.
        anim["Take 001"].speed = 1.5f;
        anim["Right"].speed = 1.5f;
        anim["Left"].speed = 1.5f;
        anim["Jump_1"].speed = 1.2f;
        anim["Jump_2"].speed = 1.2f;
        //AD for magnet
        anim["Magnet_run"].speed = 1.5f;
        anim["ShieldRun"].speed = 1.5f;
        anim["MagnetRight"].speed = 1.5f;
        anim["ShieldRight"].speed = 1.5f;
        anim["MagnetLeft"].speed = 1.5f;
        anim["ShieldLeft"].speed = 1.5f;
        anim["Magnetjump"].speed = 1.2f;
        anim["ShieldJump"].speed=1.2f;
        anim["GliderLeft"].speed = 1.5f;
        anim["GliderRight"].speed = 1.5f;
        anim["GliderStart"].speed = 1f;
    }

    void Update()
    {
        // Input is handled only while the run is live and not paused.
        if (!gamemanager.gamefailed && !gamemanager.gamepaused&&gamemanager.runBunny)
        {
            string dir = swpc.getSwipeDirection().ToString();
            if (dir == "Up" && onGround)
            {
                if (!PowerUpsTrigger.glider)
                {
                    // The ground flag is cleared right after the impulse so a second Up swipe
                    // cannot add force again before the next Plane collision. The glider skips the
                    // impulse because it holds its own height.
                    rigd.AddForce(Vector3.up * 330);
                    onGround = false;
                }
                switch (Random.Range(0, 2))
                {
                    case 0:
                        // Priority is magnet, then shield, then glider. The glider plays no jump
                        // animation.
                        if(PowerUpsTrigger.magnet==true){
                        anim.Play("Magnetjump");
                        break;
                        }
                        else if (PowerUpsTrigger.shield == true){
                            anim.Play("ShieldJump");
                            break; // run and jump is for shield;
                        }
                        else if(PowerUpsTrigger.glider==true)
                        {
                            break;
                        }
                        anim.Play("Jump_1");
                        break;
                    case 1:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("Magnetjump");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldJump");
                            break; // run and jump is for shield;
                        }
                        else if (PowerUpsTrigger.glider==true)
                        {
                            break;
                        }
                        anim.Play("Jump_2");
                        break;
                    default:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("Magnetjump");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldJump");
                            break; // run and jump is for shield;
                        }
                        else if (PowerUpsTrigger.glider == true)
                        {
                            break;
                        }
                        anim.Play("Jump_2");
                        break;
                }
            }//doing jump if the up swipe is done
            // The run loop restarts only after the current clip has finished, so jump, slide and
            // lane clips are never cut off.
            if (!anim.isPlaying && onGround&&!PowerUpsTrigger.glider)
            {
                if (PowerUpsTrigger.magnet)
                {
                    anim.Play("Magnet_run");
                }
                else if (PowerUpsTrigger.shield)
                {
                    anim.Play("ShieldRun");
                }
                else
                {
                    anim.Play("Take 001");   
                }
            }
           else if(!anim.isPlaying && PowerUpsTrigger.glider)
            {
                anim.Play("GliderRun");
               
            }
            if (PowerUpsTrigger.glider)
            {
                // Slerp with a factor of 0.0175 covers 1.75% of the remaining distance each call,
                // so the runner eases up toward a height of 5 instead of snapping to it.
                transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x,5f,transform.position.z),0.0175f);
            }
            if (dir == "Down")
            {
                if (!onGround && !PowerUpsTrigger.glider)
                {
                    // A downward push in mid-air brings the runner back to the ground faster
                    // before the slide.
                    rigd.AddForce(Vector3.down * 330);
                }
                switch (Random.Range(0, 2))
                {
                    case 0:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("MagnetSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldSlide");
                            break;
                        }
                        else if(PowerUpsTrigger.glider==true)
                        {
                            break;
                        }
                        anim.Play("Roll_1");
                        break;
                    case 1:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("MagnetSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.glider == true)
                        {
                            break;
                        }
                        anim.Play("Roll_2");
                        break;
                }     
            }//using down swipe to slide still

            // Left and right swipes come from a second swipe component, separate from the one used
            // for up and down.
            dir = swpc2.getSwipeDirection().ToString();
            if (dir == "Left")
            {
               
               if (directionChange)
               {
                  // At a corner, lookAt (not the body) is turned 90 degrees, and the body follows
                  // it through LookAt. Clearing the flag allows only one turn per trigger.
                  lookAt.Rotate(new Vector3(0, -90, 0));
                  directionChange = false;
               }
               else
               {
                  MoveLeft(); // to check the directional change and directional change procedure and right movement    
               }
                    
            }//swiping left to move left from current dir
            if (dir == "Right")
            {
              if (directionChange)
              {
                  lookAt.Rotate(new Vector3(0, 90, 0));
                  directionChange = false;
              }
              else
              {
                  MoveRight();// to check the directional change and directional change procedure and right movement    
              }
            }//swiping right to move right from current dir

        }
        else if (gamemanager.gamefailed)
        {       //if game fail 
        }
    }

    void FixedUpdate()
    {
        if (!gamemanager.gamefailed && !gamemanager.gamepaused&&gamemanager.runBunny)
        {
            // Time.deltaTime inside FixedUpdate is the fixed step, so this counts seconds of
            // physics time spent running.
            deltaTime += Time.deltaTime; // deltatime for increasing speed
            posZ = transform.position.z;// the position z of the player can be used as offset for calculating the direction vector from the player's current pos to it's plane direction(floor tile direction)
           
            //looking at shadow dir and pos and player is running so just the verticle height should be checked for accurate shadow scale behaviour
            lookAt.localPosition = new Vector3(targetx, transform.position.y, transform.position.z + 0.85f);
            //making the shadow a bit small as the player scales bigger to show realistic deminushment of player's shadow with increasing height
            float delta = Mathf.Cos(((int)(transform.position.y * 100)) * 3.14f / 180);
            shadow.localScale = new Vector3(delta * 0.075f + 0.025f, 0.075f, delta * 0.075f + 0.025f);
            //shadow's height is just above the floor
            shadow.position = new Vector3(transform.position.x, 0.0001f , transform.position.z);
            
            //looking at so that player aligns it's dir to current  plane's dir
            transform.LookAt(lookAt);

            //putting forward speed as per glide or movemnet and speed increase day by day
            if(PowerUpsTrigger.glider)
            transform.Translate(Vector3.forward * (speed + 0.05f));// to make the player more speed and directional change is also very close to plane
            else
                transform.Translate(Vector3.forward * speed);

            // Speed grows while the whole-second timer is a multiple of 10, including the first
            // second of the run. One step at a 0.02 fixed step adds 0.005, so going from 0.2 to
            // 0.5 takes about 60 windows, roughly 600 seconds.
            if (speed < 0.5 && (int)deltaTime % 10 == 0 && oneTime) // speed max=0.5 also taking deltatime as an argument that speed increases with deltatime
            {
                speed += Time.deltaTime * 0.25f; 
                oneTime = false;
            }
            else if ((int)deltaTime % 10 != 0)
            {
                //speed ++ if the game time is multiple of 10
                oneTime = true;
            }

            // Swipes are also read in FixedUpdate, so the same gesture may be acted on in both
            // loops.
            string dir = swpc.getSwipeDirection().ToString();//to check the swip has took place or not
            if (dir == "Up" && onGround)
            {//if not gliding the up will add force to the rigid body
                if (!PowerUpsTrigger.glider)
                {
                    rigd.AddForce(Vector3.up * 330);
                    onGround = false;
                }
                switch (Random.Range(0, 2))
                { // no animation for gliding only random animation for the the jump
                    case 0:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("Magnetjump");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldJump");
                            break;
                        }
                        else if (PowerUpsTrigger.glider == true)
                        {
                            break;
                        }
                        anim.Play("Jump_1");
                        break;
                    case 1:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("Magnetjump");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldJump");
                            break;
                        }
                        else if (PowerUpsTrigger.glider == true)
                        {
                            break;
                        }
                        anim.Play("Jump_2");
                        break;
                }
            }
            if (!anim.isPlaying && onGround && !PowerUpsTrigger.glider)
            {
                if (PowerUpsTrigger.magnet)
                {
                    anim.Play("Magnet_run");
                }
                else if (PowerUpsTrigger.shield)
                {
                    anim.Play("ShieldRun");
                }
                else
                {
                    anim.Play("Take 001");
                }
            }
            else if (!anim.isPlaying && PowerUpsTrigger.glider)
            {
                anim.Play("GliderRun");
            }//running animations
            if (PowerUpsTrigger.glider)//only for gliding to align to two lane
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, 5f, transform.position.z), 0.0175f);
            }
            if (dir == "Down")
            {//down swipe if not on ground not gliding
                if (!onGround && !PowerUpsTrigger.glider)
                {
                    rigd.AddForce(Vector3.down * 330);
                }
                switch (Random.Range(0, 2))//slidign animation but not while gliding
                {
                    case 0:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("MagnetSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.glider == true)
                        {
                            break;
                        }
                        anim.Play("Roll_1");
                        break;
                    case 1:
                        if (PowerUpsTrigger.magnet == true)
                        {
                            anim.Play("MagnetSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.shield == true)
                        {
                            anim.Play("ShieldSlide");
                            break;
                        }
                        else if (PowerUpsTrigger.glider == true)
                        {
                            break;
                        }
                        anim.Play("Roll_2");
                        break;
                }
            }
            dir = swpc2.getSwipeDirection().ToString();
            if (dir == "Left")
            {
                //directionchange the look at part predefines what directional change is by using a empty object childed with the player's model and then putting that flag true or false
                //placing the child object in the right place rotating it a bit
                // as the child is aligned with player's model rotating the player according to the child behind
                //if that less rotation is not done that player will conitently rotate in a spot and no forward motion will occure
                if (directionChange)
                {
                    // A negative Y rotation turns the target left, and the runner follows it.
                    lookAt.Rotate(new Vector3(0, -90, 0));
                    directionChange = false;
                }
                else
                {
                    //for normal left movements
                    MoveLeft();
                }

            }   
            if (dir == "Right")
            {
                if (directionChange)
                {
                    lookAt.Rotate(new Vector3(0, 90, 0));
                    directionChange = false;
                }
                else
                {
                    MoveRight();    
                }
            }

        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!gamemanager.gamefailed && !gamemanager.gamepaused)
        {
            /*to check what is the type of collider infront of him then
             * if he eat some food or is it his running plane by setting that plane as current plane thus dir alignment will do the alignment
             * with that new tile 
             * if there is a hurdle then check the powerup 
             * if nthing then call some fx and enable gameover bool and also value of gameobject so that we know which one kill this guy
             */
            if (collision.gameObject.name.Contains("Carrot_for_Game"))
            {
                // A carrot hit here is removed but not counted. Only the trigger path adds to
                // carrotCount.
                Destroy(collision.gameObject);
            }

            // Touching any Plane lands the runner and marks that tile as the current one.
            if (collision.gameObject.name.Contains("Plane"))
            {
                onGround = true;
                currentPlane = collision.gameObject.transform;
            }
            if (collision.gameObject.name.Contains("Hurdle"))
            {
                // The shield absorbs one hurdle. The hurdle is destroyed, and the shield flag is
                // cleared shortly afterwards through Invoke.
                if (PowerUpsTrigger.shield) // for shield checker
                {
                    Destroy(collision.gameObject);
                    Invoke("ShieldOff",0.01f);
                    GameObject shieldEffect = Instantiate(shieldFx, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), Quaternion.identity);
                    // The effect is parented to the runner so it moves along with it.
                    shieldEffect.transform.SetParent(transform);
                    shiledFxParticle.SetActive(false);

                }
                else
                {
                    // The killing object is recorded for the death-effect scaling in other
                    // scripts.
                    lastObj = collision.gameObject; // for death effect scaller
                    // Setting this flag stops both the input and the movement branches, so the
                    // runner freezes in place.
                    gamemanager.gamefailed = true;
                    anim.Play("Death_1");
                    particleEffect = Instantiate(deathFx, new Vector3(transform.position.x, 0, transform.position.z), Quaternion.identity);
                    particleEffect.transform.SetParent(transform);
                    AudioMangaer.sfxManager.PlayOneShot(Resources.Load("Sound/Die_Sound") as AudioClip);
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {//this is for directionchange and coins
        if (!gamemanager.gamefailed && !gamemanager.gamepaused)
        {
            if (col.gameObject.name.Contains("Carrot_for_Game"))
            {
                Destroy(col.gameObject);
                carrotCount += PowerUpsTrigger.coinDoubler ? 2 : 1;
            }

            // Entering a corner trigger arms a turn. Leaving it disarms the turn, so a swipe only
            // turns the runner while it is inside the trigger.
            if (col.tag.Equals("DirectionChanger"))
            {
                directionChange = true;
            }
        }
    }

    void OnTriggerExit(Collider col)
    {//this is for directionchange
        if (!gamemanager.gamefailed && !gamemanager.gamepaused)
        {
            if (col.tag.Equals("DirectionChanger"))
            {
                directionChange = false;
            }
        }
    }
    #endregion

    #region User Function
    /// <summary>
    /// Moves one lane left according to noOfLanes (two, three or four lanes). The animation clip
    /// chosen follows the active power-up.
    /// </summary>
    public void MoveLeft()
    {
        switch (noOfLanes)
        {
            case NoOfLane.twoLane:
                if (PowerUpsTrigger.magnet == true)
                {
                    anim.Play("MagnetLeft");
                }
                else if (PowerUpsTrigger.shield == true)
                {
                    anim.Play("ShieldLeft");
                }
                else if (PowerUpsTrigger.glider == true)
                {
                    anim.Play("GliderLeft");
                }
                else
                {
                    anim.Play("Left");
                }
                // With two lanes, left always targets the left lane, so repeating the swipe has no
                // further effect.
                targetx = -0.375f;
                break;
            case NoOfLane.threeLane:
                // With three lanes, the runner moves only if it is not already in the leftmost
                // lane. Values step from 0.75 to 0 to -0.75.
                if (targetx >= 0)
                {
                    // The guard breaks inside the if statement also leave the switch, which has
                    // the same effect as the break below.
                    targetx = (targetx == 0 ? -0.75f : 0);
                    if (PowerUpsTrigger.magnet == true)
                    {
                        anim.Play("MagnetLeft");
                        break;
                    }
                    else if (PowerUpsTrigger.shield == true)
                    {
                        anim.Play("ShieldLeft");
                        break;
                    }
                    else if (PowerUpsTrigger.glider == true)
                    {
                        anim.Play("GliderLeft");
                        break;
                    }
                    anim.Play("Left");
                }
                break;
            case NoOfLane.FourLane:
                if (PowerUpsTrigger.magnet == true)
                {
                    anim.Play("MagnetLeft");
                }
                else if (PowerUpsTrigger.shield == true)
                {
                    anim.Play("ShieldLeft");
                }
                else if (PowerUpsTrigger.glider == true)
                {
                    anim.Play("GliderLeft");
                }
                else
                {
                    anim.Play("Left");
                }
                targetx = (targetx == 0.75f ? 0.375f : (targetx == -0.375f ? -0.75f : -0.375f));
                break;

        }
    }
    /// <summary>
    /// Mirror of MoveLeft. The runner moves one lane right according to the lane count and the
    /// active power-up.
    /// </summary>
    public void MoveRight()
    {
        switch (noOfLanes)
        {
            case NoOfLane.twoLane:
                if (PowerUpsTrigger.magnet == true)
                {
                    anim.Play("MagnetRight");
                }
                else if (PowerUpsTrigger.shield == true)
                {
                    anim.Play("ShieldRight");
                }
                else if (PowerUpsTrigger.glider == true)
                {
                    anim.Play("GliderRight");
                }
                else
                {
                    anim.Play("Right");
                }
                targetx = 0.375f;
                break;
            case NoOfLane.threeLane:
                if (targetx <= 0)
                {//but only if the lane to move is empty that is done by the targetx values
                    // With three lanes, values step from -0.75 to 0 to 0.75, and the runner moves
                    // only if it is not already in the rightmost lane.
                    targetx = (targetx == 0 ? 0.75f : 0);
                    if (PowerUpsTrigger.magnet == true)
                    {
                        anim.Play("MagnetRight");
                        break;
                    }
                    else if (PowerUpsTrigger.shield == true)
                    {
                        anim.Play("ShieldRight");
                        break;
                    }
                    else if (PowerUpsTrigger.glider == true)
                    {
                        anim.Play("GliderRight");
                        break;
                    }
                    anim.Play("Right");
                }
                break;
            case NoOfLane.FourLane:
                // With four lanes, the leftmost lane moves to -0.375. Any other value goes to
                // 0.375, unless it is already 0.375, in which case it goes to 0.75.
                if (targetx == -0.75f)
                {
                    targetx = -0.375f;
                    if (PowerUpsTrigger.magnet == true)
                    {
                        anim.Play("MagnetRight");
                        break;
                    }
                    else if (PowerUpsTrigger.shield == true)
                    {
                        anim.Play("ShieldRight");
                        break;
                    }
                    else if (PowerUpsTrigger.glider == true)
                    {
                        anim.Play("GliderRight");
                        break;
                    }
                    anim.Play("Right");
                }
                else
                {
                    targetx = (targetx == 0.375f ? 0.75f : 0.375f);
                    if (PowerUpsTrigger.magnet == true)
                    {
                        anim.Play("MagnetRight");
                        break;
                    }
                    else if (PowerUpsTrigger.shield == true)
                    {
                        anim.Play("ShieldRight");
                        break;
                    }
                    else if (PowerUpsTrigger.glider == true)
                    {
                        anim.Play("GliderRight");
                        break;
                    }
                    anim.Play("Right");
                }
                break;
        }

    }
    /// <summary>
    /// Runs through Invoke so the flag is cleared only after the current hurdle collision has been
    /// fully handled.
    /// </summary>
    void ShieldOff()
    {
        PowerUpsTrigger.shield = false;
    }
    #endregion



}
