/*
 * Drives the player each frame from keyboard keys or four on-screen joysticks. It picks a movement
 * state, moves the transform, tells the skin object which animation to play, throws a carried
 * brick and sends hits to every object tagged Zombie. TimeAttack is one countdown used both for
 * the attack window and for the delay after death. Static fields carry state between classes:
 * zombie scripts set _pDead, and StatusKirpich, which Player_Animate also reads, marks a held
 * brick.
 */
using UnityEngine;

public class ControllJava : MonoBehaviour
{

    /// <summary>
    /// 0 idle, 1 run left, 2 run right, 3 throw brick; on live frames the input checks in Update
    /// assign it before the switch.
    /// </summary>
    public static int status_move = 0;
    public static bool _pDead = false;
    public GameObject AnimSkin = null;
    private float TimeAttack = 0;

    public Joystick KeyLeft_TouchPad;
    public Joystick KeyRight_TouchPad;
    public Joystick KeySpace_TouchPad;
    public Joystick KeyAttack_TouchPad;

    public static int StatusKirpich = 0;
    public Transform BrickObject;
    public GameObject _spawnPoint;
    private int timeSet = 0;
    public GameObject brickHand;
    public static int setHandView = 0;
    private int attacked = 0;

    /// <summary>
    /// Static, so other classes can reach the player's transform without a reference; it is set in
    /// Start.
    /// </summary>
    public static Transform myTransform;
    public int getMenu;

    public GameObject[] Zombies;

    public void Start()
    {
        myTransform = transform;
    }
    
    public void OnGUI()
    {
        return;
    }

    /// <summary>
    /// Disables the four joysticks and then this component, which stops Update, so no more input or
    /// movement is processed.
    /// </summary>
    public void OnEndGame()
    {
        KeyLeft_TouchPad.Disable();
        KeyRight_TouchPad.Disable();
        KeySpace_TouchPad.Disable();
        KeyAttack_TouchPad.Disable();
        
        this.enabled = false;
    }

    public void Update()
    {
        // Decremented every frame, so it drifts below zero when nothing is running; below zero
        // means no attack is active, and while dead it times the wait before the menu.
        TimeAttack = TimeAttack - Time.deltaTime;
        // The hand brick is shown exactly when StatusKirpich is 1, and the renderer is written
        // only when it differs.
        if (setHandView == 1)
        {
            if (StatusKirpich == 1)
            {
                if (brickHand.renderer.enabled != true)
                {
                    brickHand.renderer.enabled = true;
                }
            }
            else
            {

                if (brickHand.renderer.enabled == true)
                {
                    brickHand.renderer.enabled = false;
                }
            }

            setHandView = 1;
        }
        if (_pDead)
        {

            // The first dead frame only arms a 1.5 second countdown; later frames play the death
            // animation until it runs out.
            if (timeSet == 1)
            {
                AnimSkin.SendMessage("Anim_dead");
                if (TimeAttack < 0)
                {
                    Debug.Log("OK");
                    // getMenu goes back to 1 only on live frames, so the menu is requested once
                    // per death even though timeSet = 0 re-arms the countdown next frame.
                    if (getMenu == 1)
                    {
                        cZombies.MenuGameOver();	// Если есть получить менюшку Game Over	 
                        getMenu = 0;
                        timeSet = 0;
                    }
                }
            }
            else
            {
                TimeAttack = 1.5f;
                timeSet = 1;
            }
        }
        else
        {

            getMenu = 1;
            if (TimeAttack < 0)
            {
               
                    // Checks last frame's status_move, so an attack starts only when the player
                    // was standing still; a running 0.8 second window also blocks a new one.
                    if (Input.GetKeyDown(KeyCode.LeftAlt) || KeyAttack_TouchPad.tapCount == 1)
                    {
                        if (status_move == 0)
                        {
                            attacked = 0;
                            TimeAttack = 0.8f;
                        }
                    }
                
            }
            else
            {
                // For the first 0.5 seconds of the window nothing lands; from 0.3 down to 0, every
                // object tagged Zombie gets DamageIN each frame, and each zombie decides whether
                // it is in range.
                Zombies = GameObject.FindGameObjectsWithTag("Zombie");
                //Если получилось нанести удых 
                if (TimeAttack <= 0.3f)
                {
                    foreach (GameObject Zombie in Zombies)
                    {
                        Zombie.SendMessage("DamageIN");
                    }
                }
            }





            // Left wins over right and right over throwing; runs stop at x = -85 and x = 85. With
            // the throw key held but no brick, status_move keeps last frame's value.
            if ((Input.GetKey(KeyCode.LeftArrow) || KeyLeft_TouchPad.tapCount == 1))
            {
                if (transform.position.x >= -85)
                {
                    status_move = 1;
                }
                else
                {
                    status_move = 0;
                }
            }
            else
                if ((Input.GetKey(KeyCode.RightArrow) || KeyRight_TouchPad.tapCount == 1))
                {
                    if (transform.position.x <= 85)
                    {
                        status_move = 2;
                    }
                    else
                    {
                        status_move = 0;
                    }

                }
                else
                    if (Input.GetKey(KeyCode.Space) || KeySpace_TouchPad.tapCount == 1)
                    {
                        if (StatusKirpich == 1) status_move = 3;
                    }
                    else status_move = 0;

            switch (status_move)
            {
                case 0:
                    // The attack pose shows for as long as the attack timer is not negative.
                    if (!(TimeAttack >= 0))
                    {

                        AnimSkin.SendMessage("Anim_Idle");
                    }
                    else
                    {
                        AnimSkin.SendMessage("Anim_Attack");
                    }
                    break;
                case 1:
                    transform.rotation = Quaternion.Euler(0, -90, 0);
                    // Translate works in local space after the turn, so the 1.2 units per frame go
                    // along the facing direction and do not scale with frame time; z is then
                    // pinned to -7.
                    transform.Translate(0, 0, 1.2f);
                    Vector3 v = transform.position;
                    v.z = -7;
                    transform.position = v;
                    AnimSkin.SendMessage("Anim_Run");
                    break;
                case 2:
                    transform.rotation = Quaternion.Euler(0, 90, 0);
                    transform.Translate(0, 0, 1.2f);

                    Vector3 v2 = transform.position;
                    v2.z = -7;
                    transform.position = v2;


                    AnimSkin.SendMessage("Anim_Run");
                    break;
                case 3:
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    // Clearing both flags means one held brick gives one throw.
                    Instantiate(BrickObject, _spawnPoint.transform.position, _spawnPoint.transform.rotation);
                    status_move = 0;
                    StatusKirpich = 0;
                break;
            }
        }
    }
    
    public static void restart_player()
    {
        // No case in Update's switch handles 4, and an attack needs status_move 0, so the player
        // neither moves nor attacks until an input branch assigns status_move again.
        status_move = 4;
    }
}
