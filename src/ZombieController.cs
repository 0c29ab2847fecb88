/*
 * Runs an ordinary enemy through the same per-frame StatusBot states as RaidBossController, but
 * with a single life. It walks in from a random side, climbs, closes in on the player along x and
 * sets ControllJava._pDead once within 4 units. A DamageIN hit while in range, or the object being
 * renamed dead_zomb or GOD_DEAD_ZOMBIE, makes it fall. Once below y = -75 it calls
 * scores.monster_dead and is destroyed. Each zombie gets its own random climb speed, walk length
 * and side.
 */
using UnityEngine;

public class ZombieController : MonoBehaviour
{

    public AudioClip SoundCreate = null; // Звук появления зомби 
    public AudioClip Udar_po_lecu = null; // ударили его 
    public AudioClip DeadSound = null; //перс , когда упал

    private bool dead_playing = false;
    /* 0 -  вектор на добега игрока + походочка
	 * 1 - 6 -+_ Hp базова атак бега
	 * 3 -Game over - kill Player */
    private int StatusBot = 0;
    private int StatusChangeTime = 0;
    private object MaxSpeed;
    private object Speed;
    private object switch_dist; // Обработка растояния перехода
    //для смерти
    private int DeadPlayerAnim = 0;
    public GameObject Model_Zomb = null;
    /// <summary>
    /// Стороны появления 
    /// </summary>
    private object Storon;

    /// <summary>
    /// урон
    /// </summary>
    private bool AttackIn = false;
	public object _config;
	public object pl_config;
	// Target The zombie needs to reach
	public Transform _target;


    public GameObject mySkin;
	
	public void Start () {
        MaxSpeed = cZombies.speed_monsters;
        // Random float from 0.16 up to cZombies.speed_monsters; it is the climb step per frame in
        // state 1 and the value sent to the animation speed.
        Speed = Random.Range(0.16f, (float)MaxSpeed); // Скорость бега 
        DeadPlayerAnim = 100;
        transform.name = "Zombie"; //Name
		// Random int from 30 to 299: walking frames before climbing.
		switch_dist = Random.Range (30, 300);
        //sorony 
        Storon = Random.Range(1, 3);
        // Storon is 1 or 2: side 1 starts at x = 87 walking toward negative x, side 2 at x = -87.
        if (Storon.Equals(1))
        {
            transform.position = new Vector3(87, -50, -18);
        }
        else
        {
            transform.position = new Vector3(-87, -50, -18);
        }
	}

	public void Awake()  // Действия при появлении
    {
        //Звук появления для быстрого вкл
        audio.clip = SoundCreate;
        audio.volume = 0.9f;
        audio.pitch = Random.Range(0.9f, 1.5f);
        audio.Play();
    }

    public void DamageIN() // получить урон 
    {
      
        // AttackIn is not cleared here, so each DamageIN in one attack window sets state 5 again
        // and restarts the hit sound.
        if (AttackIn == true)
        {
            StatusBot = 5;
            //звук напряжения
            if (audio.clip != Udar_po_lecu)
            {
                audio.clip = Udar_po_lecu;
                audio.volume = 0.8f;
            }
            audio.Play();
        }
    }
    // Update is called once per frame
    public void Update()
    {
        //Movement // на счет большого view у нашей нечисти
        if (transform.name == "dead_zomb")
        {
            // Either death name forces state 4 every frame, overriding whatever state was running.
            StatusBot = 4;
            Model_Zomb.SendMessage("AnimDead");
            collider.enabled = false;
        }
        else
            if (transform.name == "GOD_DEAD_ZOMBIE")
            {
                StatusBot = 4;
                Model_Zomb.SendMessage("AnimDead");
                collider.enabled = false;
            }

        // Destroy with delay 0 still removes the object only after this frame's Update, so the
        // switch below runs once more.
        if (!(transform.position.y > -75)) //get dist ziombie -R.I.P
        {
            scores.monster_dead();
            Object.Destroy(transform.gameObject, 0);
        } 

        switch (StatusBot)
        {
            // Прогулка и побежали 
            case 0:
                {
                    //прогулка по колидору
                    if (Storon.Equals(1))
                    {
                        transform.Translate(0, 0, 0.5f);
                        transform.rotation = Quaternion.Euler(0, -92, 0);
                    }
                    if (Storon.Equals(2))
                    {
                        transform.Translate(0, 0, 0.5f);
                        transform.rotation = Quaternion.Euler(0, 92, 0);
                    }

                    StatusChangeTime++;
                    //Анимация
                    Model_Zomb.SendMessage("SetAnimRun", Speed);
                    // The boxed int is compared by value, so climbing starts on exactly frame
                    // switch_dist of the walk.
                    if (switch_dist.Equals(StatusChangeTime))
                    {
                        StatusBot = 1;
                    }
                    break;
                }
            // Побежали
            case 1:
                {
                    Model_Zomb.SendMessage("SetAnimWalk", Speed);
                    // Unboxes Speed, which Start stored as a float; climbs that many units per
                    // frame until y passes 28, then snaps to y = 30, z = -10.
                    transform.Translate(0, (float)Speed, 0);
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    if (!(transform.position.y <= 28))
                    {
                        transform.position = new Vector3(transform.position.x, 30, -10);
                        StatusBot = 2;
                    }
                    break;
                }
            // Выбегание в центр  
            case 2:
                {
                    Model_Zomb.SendMessage("AnimWalk_Player", Speed);

                    // Finds the player by object name rather than tag; distance is player x minus
                    // zombie x.
                    float Player_x = GameObject.Find("Player").transform.position.x;
                    float distance = Player_x - transform.position.x;

                    // A hit can land only while distance is strictly between -15 and 15, e.g. at
                    // 10 but not at 20.
                    if (distance < 15)
                    {
                        if (distance > -15)
                        {
                            AttackIn = true;
                        }
                        else
                        {
                            AttackIn = false;
                        }
                    }
                    else
                    {
                        AttackIn = false;
                    }


                    // Moves 0.5 units per frame toward the player until within 4 either way, then
                    // starts the kill; from 10 away that takes 12 frames.
                    if (!(distance <= 4))
                    {
                        Vector3 v = transform.position;
                        v.x = v.x + 0.5f;
                        transform.position = v;
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }
                    else
                    {
                        if (!(distance >= -4))
                        {
                            Vector3 v = transform.position;
                            v.x = v.x - 0.5f;
                            transform.position = v;
                            transform.rotation = Quaternion.Euler(0, -90, 0);
                        }
                        else
                        {
                            StatusBot = 3;
                        }
                    }
                    break;
                }
            //Убийство героя анимирывроанное 
            case 3:
                {
                    Model_Zomb.SendMessage("AnimKill_Player");
                    DeadPlayerAnim = DeadPlayerAnim - 1;

                    // Written every frame in this state; ControllJava then stops taking input and
                    // later asks for the game-over menu.
                    ControllJava._pDead = true;

                    break;
                }
            //Смерть от птицы
            case 4:
                {

                    //Вывести за начало на 2д плоскость

                    Vector3 v = transform.position;
                    // Pushes the body to z = -23 and drops it 1 unit per frame, tilted 40 degrees,
                    // until it passes y = -75 and is destroyed.
                    v.z = -23;
                    transform.position = v;
                    Vector3 vset = transform.position;
                    vset.y = vset.y - 1.0f;
                    transform.position = vset;

                    transform.rotation = Quaternion.Euler(new Vector3(-40, 0, 0));

                    if (dead_playing == false)
                    {

                        audio.clip = DeadSound;
                        audio.volume = Random.Range(0.4f, 0.9f);
                        audio.Stop();
                        audio.Play();
                        dead_playing = true;
                    }

                    break;
                }

            //УДар от игрока
            case 5:
                {
                    // Falls 1 unit per frame with the collider off; from the climbing height y =
                    // 30 it takes 105 frames to reach -75.
                    Vector3 vset = transform.position;
                    vset.y = vset.y - 1.0f;
                    transform.position = vset;
                    Model_Zomb.SendMessage("AnimKill_Player");
                    collider.enabled = false; 
                    break;
                }
               
             
        }

    }
    /// <summary>
    /// The argument must hold a Texture, or the cast throws InvalidCastException.
    /// </summary>
    public void changeSkin(object skin)
    {
        mySkin.renderer.material.mainTexture = (Texture)skin;
    }
}
