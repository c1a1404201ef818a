/*
 * A piranha enemy that runs as a small state machine driven from Update. While priority is true,
 * MakeTheRound patrols left and right and returns toward the spawn height. When the player stays
 * in the trigger zone and nop is false, priority drops and DontMovePlayer shows an alert. After
 * the chronoTimer passes IFoundYou, movePlayer switches to PlayerDirection, which chases the
 * player with a larger zone. IkillPriority ends the chase once the player gets far enough away.
 * Without a player, the jaw stays open while Deathtime counts down, then patrol resumes.
 */
using UnityEngine;

public class pirana : MonoBehaviour {
    private GameObject player;
    private SpriteRenderer light_src;
    private chronoTimer times;
    private music son;
    private Vector2 origin;
    private update_info Iupdate;
    /// <summary>
    /// Holds the detection size from Start, so MakeTheRound can shrink the zone back after a chase
    /// has enlarged it.
    /// </summary>
    private Vector2 DetecSize;
    /// <summary>
    /// Frame counter for the direction flips that MoveTo makes while the pirana is within padding
    /// of the player.
    /// </summary>
    private int j;

    public BoxCollider2D killZone;
    public BoxCollider2D zone;
    public GameObject exclamation;
    public GameObject piraLight;
    public bool priority = true;
    public bool movePlayer;
    public bool right = true;
    public bool left;
    public bool nop;
    public GameObject jaw;
    private bool sound;
    private bool hight;
    public bool montepas;
    const float SpeedPlayerx = 0.035f;
    const float SpeedPlayery = 0.025f;
    const float paddingValue = 0.5f;
    const float IFoundYou = 0.5f;
    private float Deathtime = 30f;

    /// <summary>
    /// Jaw counter shared by timerAction and timerActionAttack. A change of mode carries on from
    /// the current count.
    /// </summary>
    int test;
    void Start () {
        times = GetComponent<chronoTimer>();
        player = GameObject.Find("poule(Clone)");
        son = GameObject.Find("music").GetComponent<music>();
        origin = new Vector2(this.transform.position.x, this.transform.position.y);
        light_src = piraLight.GetComponent<SpriteRenderer>();
        DetecSize = zone.size;
    }


    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.name == "poule(Clone)")
        {
            if (nop == false)
            {
                priority = false;
            }
        }
    }


    /// <summary>
    /// Also sends the pirana back to its origin and restarts the 30-step countdown used when there
    /// is no player.
    /// </summary>
    public void add_player(GameObject elem)
    {
        player = elem;
        if (elem)
        {
            Iupdate = elem.GetComponent<update_info>();
        }
        Deathtime = 30f;
        transform.position = origin;
    }

    public void SetPriority(bool value)
    {
        priority = value;
    }

    void move_left()
    {
        transform.localScale = new Vector3(-1, 1, 1);
        transform.Translate(-0.02f * Time.deltaTime * 60f, 0.0f, 0.0f);
    }

    void move_right()
    {
            transform.localScale = new Vector3(1, 1, 1);
            transform.Translate(0.02f * Time.deltaTime * 60f, 0.0f, 0.0f);
    }

    void MoveTo()
    {
        // Steers only when the player is more than 0.5 away horizontally. For example, with the
        // player at x=3 and the pirana at 4, 3.5 < 4, so the pirana moves left.
        if (player.transform.position.x + paddingValue < transform.position.x || player.transform.position.x - paddingValue > transform.position.x)
        {
            if (player.transform.position.x + paddingValue < transform.position.x)
            {
                transform.Translate(-SpeedPlayerx * Time.deltaTime * 60f, 0.0f, 0.0f);
                transform.localScale = new Vector3(-1, 1, 1);
                left = true;
                right = false;
            }
            else if (player.transform.position.x - paddingValue > transform.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
                transform.Translate(SpeedPlayerx * Time.deltaTime * 60f, 0.0f, 0.0f);
                left = false;
                right = true;
            }
        }
        else
        {
            // Within the padding it keeps its heading. j runs from 0 to 20 and then wraps through
            // -1, so the direction flips every 21 frames.
            if (left)
            {
                transform.Translate(-SpeedPlayerx * Time.deltaTime * 60f, 0.0f, 0.0f);
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
                transform.Translate(SpeedPlayerx * Time.deltaTime * 60f, 0.0f, 0.0f);
            }
            if (j == 20)
            {
                left = !left;
                right = !right;
                j = -1;
            }
            j++;
        }
        // Follows vertically only beyond 0.05. While montepas is true, upward steps are skipped. A
        // downward step or MakeTheRound clears it.
        if (System.Math.Abs(player.transform.position.y - transform.position.y) >= 0.05f)
        {
            if (player.transform.position.y < transform.position.y)
            {
                transform.Translate(0.0f, -SpeedPlayery * Time.deltaTime * 60f, 0.0f);
                montepas = false;
            }
            else if (player.transform.position.y > transform.position.y)
            {
                if (!montepas)
                    transform.Translate(0.0f, SpeedPlayery * Time.deltaTime * 60f, 0.0f);
            }
        }
    }

    /// <summary>
    /// Uses hight, set during the chase, to pick the direction that leads back to origin.y. Each
    /// step is 0.025 at 60 fps, so it can pass origin.y by up to one step.
    /// </summary>
    void GestionHight()
    {
        if (!hight)
        {
            if (origin.y < transform.position.y)
            {
                transform.Translate(0.0f, -SpeedPlayery * Time.deltaTime * 60f, 0.0f);
            }
        }
        else
        {
            if (origin.y > transform.position.y)
            {
                transform.Translate(0.0f, SpeedPlayery * Time.deltaTime * 60f, 0.0f);
            }
        }
    }

    void jawAction(bool isIt)
    {
        if (isIt)
        {
            // The sign follows localScale.x, so the jaw opens toward the side the pirana faces.
            Vector3 QAngle = new Vector3(0.0f, 0.0f, -69.74986f * transform.localScale.x);
            jaw.transform.rotation = Quaternion.Euler(QAngle);
        }
        else
        {
            Vector3 QAngle = new Vector3(0.0f, 0.0f, 0.0f);
            jaw.transform.rotation = Quaternion.Euler(QAngle);
        }
    }

    /// <summary>
    /// Patrol bite: the jaw opens when test reaches 160 and closes at 40. It stays open for about
    /// 40 of every 160 frames.
    /// </summary>
    void timerAction()
    {
        if (test >= 160)
        {
            jawAction(true);
            test = 0;
        }
        else if (test == 40)
        {
            jawAction(false);
        }
        test++;
    }

    /// <summary>
    /// Attack bite: the jaw opens at 20 and closes at 40, giving a 40-frame cycle.
    /// </summary>
    void timerActionAttack()
    {
        if (test == 20)
        {
            jawAction(true);
        }
        else if (test >= 40)
        {
            jawAction(false);
            test = 0;
        }
        test++;
    }

    /// <summary>
    /// ResetWaiting is called on every patrol frame, so the alert timer counts only from the moment
    /// of detection.
    /// </summary>
    public void MakeTheRound()
    {
        zone.size = DetecSize;
        light_src.enabled = true;
        timerAction();
        if (left)
            move_left();
        else
            move_right();
        GestionHight();
        times.ResetWaiting();
        nop = false;
        montepas = false;
    }

    public void IkillPriority()
    {
        movePlayer = false;
        priority = true;
        exclamation.GetComponent<SpriteRenderer>().enabled = false;
        light_src.enabled = true;
        // With Deathtime at zero, an Update without a player skips the open-jaw countdown.
        Deathtime = 0f;
    }

    public void DontMovePlayer()
    {
        if (!sound)
        {
            son.pira_excla();
            sound = true;
        }
        exclamation.GetComponent<SpriteRenderer>().enabled = true;
        // Until the timer passes IFoundYou, the pirana stays in place showing the exclamation.
        // Once it passes, the zone is enlarged for the chase.
        if (times.GetNewTime() > IFoundYou)
        {
            sound = false;
            exclamation.GetComponent<SpriteRenderer>().enabled = false;
            light_src.enabled = false;
            movePlayer = true;
            zone.size = new Vector2(5.364f, 2.973f);
        }
    }

    void PlayerDirection()
    {
        MoveTo();
        timerActionAttack();
        // Records whether the chase ended below origin, for GestionHight.
        if (origin.y > transform.position.y)
            hight = true;
        else
            hight = false;
        // With the enlarged zone, the chase ends when the horizontal gap exceeds 5.364 - 1.2 =
        // 4.164 or the vertical gap exceeds 2.973 - 1.2 = 1.773.
        if (System.Math.Abs(transform.position.x - player.transform.position.x)  > zone.size.x - 1.2f)
            IkillPriority();
        if (System.Math.Abs(transform.position.y - player.transform.position.y) > zone.size.y - 1.2f)
            IkillPriority();
    }

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {
            if (Deathtime > 0)
            {
                jawAction(true);
                // At a time scale of 1 this subtracts 1 per frame, so the jaw stays open for 30
                // frames.
                Deathtime -= Time.timeScale % 360f;
                return ;
            }
            IkillPriority();
            MakeTheRound();
            return;
        }
            if (Time.timeScale == 0 || Iupdate.paused == true || Iupdate.began == true)
                return;
            if (priority == true)
            {
                MakeTheRound();
                return;
            }

            if (!nop)
            {
                if (movePlayer == false)
                {
                    DontMovePlayer();
                }
                else
                {
                    PlayerDirection();
                }
            }
    }
}
