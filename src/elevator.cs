/*
 * Carries the player through elevator streams. While the player stays in a "flux_up" or
 * "flux_down" clone, the trigger callback records the stream's x, sets the direction, stops the
 * body and marks update_info.elevator. Each frame, hauteur (up) or descendre (down) is called with
 * a number: with gravity and mass at zero, it moves the player vertically, and move_choice centres
 * it on the stream. A number of 1 or 2 ejects the player sideways through direction. That sets
 * activer, which blocks recapture and stream movement until Update has counted past 0.3 seconds.
 */
using UnityEngine;

public class elevator : MonoBehaviour
{
    /// <summary>
    /// X of the stream last touched, rewritten on every stay frame; move_choice steers toward it.
    /// </summary>
    private float value_elevator = 0;
    /// <summary>
    /// Step per frame at 60 fps: multiplied by Time.deltaTime*60, so it gives about 0.03*60 = 1.8
    /// units per second at any frame rate.
    /// </summary>
    private float down = 0.03f;
    private Rigidbody2D rigid;
    private float restart = 0;
    /// <summary>
    /// Codes compared against the number passed to hauteur and descendre: 1 ejects left and 2
    /// ejects right.
    /// </summary>
    private int swape_gauche = 1;

    private int swape_droit = 2;
    /// <summary>
    /// Side the player entered from, 0 until move_choice picks one and reset to 0 on ejection.
    /// </summary>
    private int monter = 0;
    private music s_music;

    /// <summary>
    /// True from ejection until Update clears it, so the stream cannot grab the player again at
    /// once.
    /// </summary>
    private bool activer = false;
    private bool up = false;
    private Animation anim;
    public GameObject main;

    private void Start()
    {
        s_music = GameObject.Find("music").GetComponent<music>();
        this.rigid = this.GetComponent<Rigidbody2D>();
        this.anim = this.GetComponent<Animation>();
    }

    public bool get_up()
    {
        return this.up;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // A dead player is not captured; only the main sprite is hidden and the animation stopped.
        if (this.GetComponent<update_info>().death == true)
        {
            if (this.main != null)
                this.main.GetComponent<SpriteRenderer>().enabled = false;
            this.anim.Stop();
            return;
        }

        // In the up branch, the power reset, up flag, jetPret and music run every stay frame even
        // while activer is set; the down branch calls the music only after the activer check.
        if (other.gameObject.name == "flux_up(Clone)")
        {
            this.GetComponent<input_poule>().resetPower();
            this.up = true;
            this.GetComponent<minijp>().jetPret = false;
            s_music.elevator_loop();
            if (this.activer)
                return;
            this.GetComponent<player_sprite>().active_bloquer();
            this.anim.Play("main");
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
            this.GetComponent<update_info>().elevator = true;
            value_elevator = other.gameObject.transform.position.x;
            this.GetComponent<update_info>().parachute = false;
        }
        else if (other.gameObject.name == "flux_down(Clone)")
        {
            this.GetComponent<input_poule>().resetPower();
            this.up = false;
            if (this.activer)
                return;
            s_music.elevator_loop();
            this.GetComponent<player_sprite>().active_bloquer();
            this.anim.Play("main");
            this.GetComponent<update_info>().parachute = false;
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
            this.GetComponent<update_info>().elevator = true;
            value_elevator = other.gameObject.transform.position.x;
        }
    }

    /// <summary>
    /// Ends a ride: it restores gravity 3 and mass 2, faces the player, pushes with force (x, y),
    /// clears the elevator flag, starts the activer cooldown and resets monter so the next capture
    /// picks a side anew.
    /// </summary>
    private void direction(float x, float y, bool right)
    {
        this.GetComponent<minijp>().jetUtilisation = false;
        this.anim.Stop("main");
        this.rigid.gravityScale = 3f;
        this.rigid.mass = 2f;
        if (right)
            this.GetComponent<moving>().direction_droit();
        else
            this.GetComponent<moving>().direction_gauche();
        this.rigid.AddForce(new Vector2(x, y));
        this.GetComponent<update_info>().elevator = false;
        this.activer = true;
        this.GetComponent<player_sprite>().desactiv_bloquer();
        this.monter = 0;
    }

    public void descendre(int number, float vitesse)
    {
        print("ici");
        // Returns while cooling down, and in an upward stream, so only one of hauteur and
        // descendre moves the player.
        if (this.activer == true)
            return;
        if (this.up == true)
            return;
        this.GetComponent<input_poule>().parachute.enabled = false;
        this.GetComponent<input_poule>().para_off.enabled = false;
        // With mass and gravity at zero, only the Translate calls move the body during the ride.
        this.rigid.mass = 0;
        this.rigid.gravityScale = 0;
        this.transform.Translate(0, -this.down * Time.deltaTime * 60, 0);
        this.move_choice();
        // Any number other than 1 or 2 leaves the player riding the stream.
        if (number == swape_droit)
            this.direction(250, 350, true);
        else if (number == swape_gauche)
            this.direction(-250, 350, false);
        // After an ejection, shows the "roue" sprite and hides "face" and "main", all looked up by
        // name on each call.
        if (number == swape_gauche || number == swape_droit)
        {
            GameObject.Find("roue").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("face").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("main").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Moves horizontally only toward the stream, from the side first recorded. For example, with
    /// the stream at 5 and the player at 4.9, monter becomes 1 and x goes 4.93, 4.96, 4.99, then
    /// stops inside the ±0.01 band.
    /// </summary>
    private void move_choice()
    {
        if (this.monter == 0)
            if (this.transform.position.x < value_elevator)
                this.monter = this.swape_gauche;
        if (this.monter == 0)
        {
            if (this.transform.position.x > value_elevator)
                this.monter = this.swape_droit;
        }
        // Within 0.01 of the stream x, the player counts as centred and is not moved sideways.
        if (this.transform.position.x + 0.01f >= value_elevator && this.transform.position.x - 0.01f <= value_elevator)
        {
            return;
        }
        else
        {
            if (this.monter == this.swape_gauche)
                if (this.transform.position.x < value_elevator)
                {
                    this.transform.Translate(this.down * Time.deltaTime * 60, 0, 0);
                    return;
                }
            if (this.monter == this.swape_droit)
                if (this.transform.position.x > value_elevator)
                {
                    this.transform.Translate(-this.down * Time.deltaTime * 60, 0, 0);
                    return;
                }
        }
    }

    /// <summary>
    /// Mirror of descendre for upward streams: it acts only when up is set and moves +down per 60
    /// fps frame.
    /// </summary>
    public void hauteur(int number, float vitesse)
    {
        if (this.activer == true)
            return;
        if (this.up == false)
            return;
        this.GetComponent<input_poule>().parachute.enabled = false;
        this.GetComponent<input_poule>().para_off.enabled = false;
        this.rigid.mass = 0;
        this.rigid.gravityScale = 0;
        this.transform.Translate(0, this.down * Time.deltaTime * 60, 0);
        this.move_choice();
        if (number == swape_droit)
            this.direction(250, 350, true);
        else if (number == swape_gauche)
            this.direction(-250, 350, false);
        if (number == swape_gauche || number == swape_droit)
        {
            GameObject.Find("roue").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("face").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("main").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    private void Update()
    {

        // Time.deltaTime % 60 equals deltaTime for any frame under 60 seconds, so restart sums the
        // real time since ejection.
        if (activer)
            restart += Time.deltaTime % 60;
        if (restart > 0.3f)
        {
            restart = 0;
            activer = false;
        }

    }
}
