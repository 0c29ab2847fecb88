/*
 * Runs a boss enemy as a per-frame state machine in StatusBot: it walks in along the floor from
 * one side, climbs, closes in on the player along x and, once within 4 units, sets
 * ControllJava._pDead. A DamageIN hit while in range, or the object being renamed dead_zomb, sends
 * it falling. Below y = -75 it either dies through scores.RaidBossDead or resets, waits, stands up
 * and climbs again, faster each time. Health loses one random cut per dead_zomb knockdown and is
 * drawn above the boss in OnGUI.
 */
using UnityEngine;

public class RaidBossController : MonoBehaviour
{

    public AudioClip SoundCreate = null; // Звук появления зомби 
    public AudioClip Udar_po_lecu = null; // ударили его 
    public AudioClip DeadSound = null; //перс , когда упал

    /// <summary>
    /// Ensures the death sound starts only once per knockdown, since state 4 runs every frame.
    /// </summary>
    private bool dead_playing = false;
    /* 0 -  вектор на добега игрока + походочка
	 * 1 - 6 -+_ Hp базова атак бега
	 * 3 -Game over - kill Player */
    private int StatusBot = 0;
    /// <summary>
    /// Frames spent in state 0; it is never reset, and the revival path goes to state 1, so the
    /// floor walk happens only after spawning.
    /// </summary>
    private int StatusChangeTime = 0;
    private object  MaxSpeed;
    /// <summary>
    /// Boxed climb step in units per frame for state 1, also passed to the animation messages;
    /// recomputed when the boss stands up.
    /// </summary>
    private object  Speed;
    /// <summary>
    /// Random int from 30 to 299: the number of walking frames before state 0 turns to climbing.
    /// </summary>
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
    public Transform _target = null;

    public GameObject mySkin;
    public Texture2D hp_bar = null;

    public float life = 100;
    /// <summary>
    /// 1 while this knockdown's health cut is still due.
    /// </summary>
    private int damages = 1;

    /// <summary>
    /// Counts knockdowns survived; each one adds 0.05 to the Speed set on standing up.
    /// </summary>
    private float agres = 0;
    private float distUP = 0;
    private float upItsDeadTime = 10;

    
    // Use this for initialization
    public void Start()
    {
        // agres is still 0 here, so the first Speed equals cZombies.speed_monsters.
        Speed = (cZombies.speed_monsters + agres / 10);
        DeadPlayerAnim = 100;
        transform.name = "Zombie"; //Name
        // Отмечаем через какой уровень будет происходить проверка
        switch_dist = Random.Range(30, 300);
        //sorony 
        Storon = Random.Range(1, 3);
        // Integer Random.Range excludes the top, so Storon is 1 or 2: side 1 starts at x = 87 and
        // walks toward negative x, side 2 starts at x = -87.
        if (Storon.Equals(1))
        {
            transform.position = new Vector3(87, -50, -18);
        }
        else
        {
            transform.position = new Vector3(-87, -50, -18);
        }
    }

    /// <summary>
    /// Unity calls Awake before Start, so the spawn sound starts, at a random pitch from 0.9 to
    /// 1.5, as soon as the object exists.
    /// </summary>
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
        // AttackIn comes from the distance check in state 2; clearing it here makes the player's
        // stream of DamageIN messages in one attack window count as a single hit.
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
            AttackIn = false;
        }
    }

    public void OnGUI() // Hp бар
    {
        Vector3 pos = Camera.main.WorldToScreenPoint(this.gameObject.transform.position); // определяем положение объекта относительно экрана

        // Bar width and texture crop both scale with life: at 100 the bar is 80 pixels wide with
        // the whole texture, at 50 it is 40 pixels showing the left half.
        Rect barPos = new Rect(pos.x - 35, Screen.height - pos.y - 60, 80 * life / 100.0f, 4); //расположение врагв на 2д экране, положение полоски, сам спрайт. 30
        GUI.DrawTextureWithTexCoords(barPos, hp_bar, new Rect(0, 0, life / 100.0f, 1)); //текстура полоски жизни 
    }

    // Update is called once per frame
    public void Update()
    {
        if (transform.name == "dead_zomb")
        {
            // Random.Range(12, 18) takes 12 to 17, so 100 falls to between 83 and 88; a value
            // already below 0 is set to 0 instead of cut.
            if (damages == 1)
            {
                if (life < 0)
                {
                    life = 0;
                }
                else
                {
                    life = life - Random.Range(12, 18);
                }
                
                damages = 0;
            }
            StatusBot = 4;
            Model_Zomb.SendMessage("AnimDead");
            collider.enabled = false;
        }
        else
        {
            // Any boss that is not down sets the shared cZombies.BossIsUp flag each frame; it is
            // cleared again on reset below.
            cZombies.BossIsUp = 1;
        }

        // Only falling in state 4 or 5 reaches y = -75; setting y back to -60 keeps this block
        // from running again next frame.
        if (!(transform.position.y > -75))
        {

            distUP = Random.Range(-85, 85);

            Vector3 v = transform.position;
            v.y = -60;
            transform.position = v;

            agres = agres + 1;
            upItsDeadTime = 10;
            cZombies.BossIsUp = 0;
            transform.name = "Zombie";
            // Health is cut only on the dead_zomb path, so a boss dropped by a hit in state 5
            // comes back with the same life.
            if (life <= 0)
            {
                scores.RaidBossDead();
                Object.Destroy(transform.gameObject, 0);
            }
            else
            {
                // Re-arms the health cut and the death sound for the next knockdown, then waits in
                // state 10.
                damages = 1;
                dead_playing = false;
                StatusBot = 10;
            }
            
        }
        
        switch (StatusBot)
        {
            // Прогулка и побежали 
            case 0: {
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
                    // The boxed int is compared with the count by value, so climbing starts on
                    // exactly the frame the count reaches switch_dist.
                    if (switch_dist.Equals(StatusChangeTime))
                    {
                        StatusBot = 1;
                    }
                    break;
                }
            // Побежали
            case 1: {
                    Model_Zomb.SendMessage("SetAnimWalk", Speed);
                    // Climbs Speed units per frame; above y = 28 it snaps to y = 30, z = -10 and
                    // starts closing in.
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
            case 2: {
                Model_Zomb.SendMessage("AnimWalk_Player", Speed);

                float Player_x = GameObject.FindWithTag("Player").transform.position.x;
                float distance = Player_x - transform.position.x;

                // distance is player x minus boss x; a hit can land only inside -15 to 15, e.g. at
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

                // Steps 0.5 units per frame toward the player until within 4 either way, then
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
            case 3: {
                    Model_Zomb.SendMessage("AnimKill_Player");
                    DeadPlayerAnim = DeadPlayerAnim - 1;

                    ControllJava._pDead = true;

                    break;
                }
            //Смерть от птицы
            case 4: {

                    //Вывести за начало на 2д плоскость

                    Vector3 v = transform.position;
                    // Moves the body to z = -23 and drops it 1 unit per frame, tilted back 40
                    // degrees, until the reset at the top of Update takes over.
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
            case 5: {
                    // Falls 1 unit per frame; from the climbing height y = 30 it takes 105 frames
                    // to reach -75 and reset.
                    Vector3 vset = transform.position;
                    vset.y = vset.y - 1.0f;
                    transform.position = vset;
                    Model_Zomb.SendMessage("AnimKill_Player");
                    break;
                }

            case 10:
                {

                    // After the 10 second wait it walks 0.5 units per frame toward distUP and
                    // climbs once within 3 units; from x = 87 with distUP = 20 that takes 128
                    // frames.
                    if (upItsDeadTime <= 0)
                    {
                        upItsDeadTime = 0;
                        float q = transform.position.x - distUP;
                        if (q < -3)
                        {
                            transform.Translate(0, 0, 0.5f);
                            transform.rotation = Quaternion.Euler(0, 92, 0);
                        }
                        else
                        {
                            if (q > 3)
                            {
                                transform.Translate(0, 0, 0.5f);
                                transform.rotation = Quaternion.Euler(0, -92, 0);
                            }
                            else
                            {
                                StatusBot = 1;

                                Vector3 v = transform.position;
                                v.z = -18;

                                transform.position = v;

                                
                            }
                           
                        }
                        Model_Zomb.SendMessage("SetAnimRun", Speed);
                    }
                    else
                    {

                        upItsDeadTime = upItsDeadTime - Time.deltaTime;

                        animate_zombie anim = (animate_zombie)Model_Zomb.GetComponent(typeof(animate_zombie));
                        
                        int up = 0;

                        // In the last 1.5 seconds of the wait, when AnimGetUp reports the clip
                        // playing, the boss is turned, put back at y = -50, made hittable again
                        // and given Speed plus agres / 20, e.g. + 0.1 after two knockdowns.
                        if(upItsDeadTime <= 1.5f){
                            up = anim.AnimGetUp();
                        }

                        if (up == 1)
                        {
                            transform.rotation = Quaternion.Euler(0, -92, 0);
                            Vector3 v = transform.position;
                            v.y = -50;
                            transform.position = v;

                            Speed = (cZombies.speed_monsters + agres / 20);
                            collider.enabled = true;

                        }
                    }
                    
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
