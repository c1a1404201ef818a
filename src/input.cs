/*
 * Turns touch gestures and keyboard keys into a numeric gesture code kept in number, and runs the
 * jetpack and submarine physics for the player object. general_input reads touch 0: Began records
 * the start point and time, Moved and Stationary test whether the finger stayed within about a
 * tenth of an inch so the press counts as a hold, and Ended classifies the whole stroke as a swipe
 * or a tap. The first input_jet call only caches the jetpack particle systems; later calls drive
 * fuel, sounds, tilt and speed limits. input_sous_marin replaces gravity with rotation plus a
 * translation along the object's own x axis.
 */
using UnityEngine;
using System.Collections;

public class input : MonoBehaviour {

   /// <summary>
   /// Fuel-bar scale added per input_jet call while the player rests; starting from an empty bar,
   /// 50 such calls bring it to 1.
   /// </summary>
   float powerRecup = 0.02f;
   /// <summary>
   /// Base speed passed to velocity_jet; with vity and vitx the caps become 1.7 upward and 2.9
   /// sideways.
   /// </summary>
   float vitmax_y = 1.5f;
   float v_max_x = 0.5f;
   public bool animjump;

   /// <summary>
   /// When set, the next touch end replaces the classified gesture code with 0 and clears this
   /// flag.
   /// </summary>
   public bool tap_bad;
   public  bool startPressTimer;
   public float memoTouchBeganTime;

   public int secondInputNumber;
   /// <summary>
   /// Counts calls in which the current touch stayed in place; pre_jump may start once it reaches
   /// 4, and touch_ended resets it.
   /// </summary>
   public int memo_anim;
   public int memo_jet;
   /// <summary>
   /// Latest gesture code, 0 or one of the constants below; Getnumber and moving.choice_direction
   /// read it.
   /// </summary>
   public int number;

   public Vector2 second_input_second;
   public Vector2 second_input_first;
   public Vector2 input_first;
   public Vector2 input_second;

   Animation anime;

   bool touche;

   Color jetOrange;

   /// <summary>
   /// Codes as set by the code: 1 when the finger moves left, 2 right, 3 down, 4 up, 5 for a short
   /// stroke, 6 for a hold.
   /// </summary>
   const int stationnaire = 6;
   const int swape_gauche = 1;
   const int swape_droit = 2;
   const int swape_haut = 4;
   const int swape_bas = 3;
   const int tap = 5;

   float reset_anim2;
   float reset_anim;
   /// <summary>
   /// Margins added to the vitmax argument of velocity_jet, horizontal and vertical.
   /// </summary>
   float vitx = 1.4f;
   float vity = 0.2f;

   GameObject player;
  
   public bool touchBumper;
   public bool stop;
   GameObject bar;

   UnityEngine.UI.Image fuel;

	/// <summary>
	/// Static, so the submarine angle in degrees is shared by every input instance.
	/// </summary>
	static float rotate = 0;
    /// <summary>
    /// Degrees added or removed per frame at 60 fps when the submarine turns.
    /// </summary>
    int sensibility = 3;
    /// <summary>
    /// Consecutive input_jet calls with exactly zero velocity; refuelling waits until it reaches
    /// 25.
    /// </summary>
    int securityStop;
   	/// <summary>
   	/// Either 0 or 1, so the propeller and acceleration sounds in input_sous_marin play once per
   	/// change of state rather than on every call.
   	/// </summary>
   	int accel_state;
    /// <summary>
    /// Set to 1 once every touch and key is released while stopped; the next press then leaves the
    /// stopped state, and blockSub clears it a second later.
    /// </summary>
    int blocksub;

   jetpack jet;
   music son;

   UnityEngine.ParticleSystem.VelocityOverLifetimeModule vel2;
   UnityEngine.ParticleSystem.VelocityOverLifetimeModule vel;

   UnityEngine.ParticleSystem.EmissionModule emit2;
   UnityEngine.ParticleSystem.MinMaxCurve rate_vel;
   UnityEngine.ParticleSystem.EmissionModule emit;
   UnityEngine.ParticleSystem.MinMaxCurve rate;

   UnityEngine.ParticleSystem smoke_R;
   UnityEngine.ParticleSystem smoke_L;

   Rigidbody2D rigid;
   SpriteRenderer main_sprite;
   static float pos;
   update_info Iupdate;


	/// <summary>
	/// References are resolved by object name and sibling components; input_sous_marin calls this
	/// again when rigid is still null, so it has to stay repeatable.
	/// </summary>
	void Start () {
       son = GameObject.Find("music").GetComponent<music>();
       Iupdate = GetComponent<update_info>();
       jet = GetComponent<jetpack>();
       player = GameObject.Find("poule(Clone)");
		rigid = GetComponent<Rigidbody2D>();
		jetOrange = new Color(1,0.63f,0.25f,1f);
		bar = GameObject.Find("jetFuel");
		accel_state = 0;
		blocksub = 0;
		anime = GetComponent<Animation>();
        main_sprite =  transform.Find("main").GetComponent<SpriteRenderer>();
	}
	public void SetVelocity(Vector2 velocity)
	{
		rigid.velocity = velocity;
	}
	public void SetForce(float x,float y)
   	{
   	  rigid.AddForce(new Vector2(x,y));
   	}
	public void SetTouche(bool ToucheStates)
	{
		touche = ToucheStates;
	}
	public void setOriginPos(float oPos)
	{
	   pos = oPos;
	}
	public void SetBar()
	{
		bar = GameObject.Find("jetFuel");
	}

	public float GetVitesseMax()
	{
		return vitmax_y;
	}
	public float GetVelocityY()
	{
		return rigid.velocity.y;
	}
	public float GetVhMax()
	{
		return v_max_x;
	}

	public void resetRotate()
	{
	  rotate = 0;
	}
	/// <summary>
	/// Returns the size of the shared angle, so -30 and 30 both give 30.
	/// </summary>
	public float getRotate()
    {
      return (rotate < 0) ? -rotate : rotate;
    }
    public int Getnumber()
	{
		return number;
	}
	public float getOriginPos()
	{
		return pos;
	}

	void touch_began()
	{
		// pour recuperer la première position du touch
		input_first = Input.GetTouch(0).position;

		// pour savoir si le joueur reste appuyer 
		startPressTimer = true;
		memoTouchBeganTime = Time.time;

		// Clearing animjump lets this new press play pre_jump once.
		animjump = false;
	}
	void touch_stationary()
	{
		// With no touch left, the start point is reused, giving zero distance, which counts as a
		// hold.
		input_second = Input.touchCount > 0 ? Input.GetTouch(0).position : input_first;
		float b = input_first.x - input_second.x;
		float d = input_first.y - input_second.y;

		// Screen.width cancels out, leaving 0.1 * Screen.dpi pixels, a tenth of an inch: 32 pixels
		// at 320 dpi.
		float distanceDep = 0.1f * Screen.width / (Screen.width / Screen.dpi);

		// A finger that drifted farther on either axis is not holding; the counters keep their
		// values.
		if ( Mathf.Abs(b) > distanceDep || Mathf.Abs(d) > distanceDep )
		{
			return;
		}

		// Each call within the radius counts one more frame of holding.
		number = stationnaire;
		memo_anim++;
		memo_jet++;

		// pre_jump starts on the fourth held call while grounded and not stopped; animjump keeps
		// it from restarting until the touch ends.
		if ( GetComponent<update_info>().surlesol && memo_anim >= 4 && !stop && !animjump)
		{
			anime.Play( "pre_jump 1" );
			animjump = true;
		}
	}
	/// <summary>
	/// Classifies the stroke from the Began point to where touch 0 ended, then clears every
	/// per-press counter and flag.
	/// </summary>
	void touch_ended()
	{
		input_second = Input.GetTouch(0).position;
		// Positive b means the finger moved left and positive d that it moved down, in screen
		// pixels.
		float b = input_first.x - input_second.x;
		float d = input_first.y - input_second.y;

		// on pose le ratio pour adapter aux deifferentes resolutions d'ecran
		float distanceSwype = 0.2f * Screen.width / (Screen.width / Screen.dpi);


		// The larger axis wins if it passes 0.2 inch (64 pixels at 320 dpi): from (500,300) to
		// (380,320), b is 120 and d is -20, so this is a left swipe. Equal axes or short strokes
		// fall to the tap branch.
		if (Mathf.Abs(b) > Mathf.Abs(d) && Mathf.Abs(b) > distanceSwype)
		{
			horizontal(b);
		}
		else if (Mathf.Abs(d) > Mathf.Abs(b) && Mathf.Abs(d) > distanceSwype)
		{
			vertical(d);
		}
		else
		{
			if (!stop)
			{
				anime.Play ("end_jump");
			}
      number = tap;
		}
        
        // je suis pas sur de pourquoi il y a cette condition
		if (tap_bad)
		{
		  // Overrides whatever gesture was just classified.
		  number = 0;
		  tap_bad = false;
		}
      		
		// on reset tout
		memo_jet = 0;
		memo_anim = 0;
		animjump = false;
		startPressTimer = false;
	}
	/// <summary>
	/// swape_h cannot be zero here because its size passed the swipe threshold, so one of the two
	/// codes is set.
	/// </summary>
	void horizontal( float swape_h )
	{
        if (swape_h > 0)
        {
          number = swape_gauche;
        }
        else if (swape_h < 0)
        {
          number = swape_droit;
        }
         if(!stop)
         {
           anime.Play ("end_jump");
         }
	}
	/// <summary>
	/// Positive swape_v means the finger moved down the screen and gives code 3; negative gives 4.
	/// </summary>
	void vertical( float swape_v )
	{
        if (swape_v > 0)
        {
          number = swape_bas;
        }
        else if (swape_v < 0)
        {
          number = swape_haut;
        }
        if (!stop)
        {
		  anime.Play ("end_jump");
		}
	}


	public void general_input()//alias : (si tout les chemin ne mène pas a rome tout les touche ne font pas correspondre au saut)
	{
		// Returns before any touch handling while the main camera's button component reports input
		// blocked.
		if (Camera.main.gameObject.GetComponent<button>().isInputBlocked)
		{
			return;
		}
        // Only touch 0 is read, nothing happens while timeScale is 0, and Canceled touches match
        // no branch.
        if (Input.touchCount > 0 && Time.timeScale != 0)
        {
           if (Input.GetTouch(0).phase == TouchPhase.Began)
           {
			touch_began();
		   } else if (Input.GetTouch(0).phase == TouchPhase.Moved)
		   {
		     // Movement hides the main sprite and stops its animation, then the hold test still
		     // counts the frame if the finger is within a tenth of an inch of its start.
		     anime.Stop();
		     main_sprite.enabled = false;
			 touch_stationary();
		   } else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
		   {
			 touch_stationary();
		   } else if (Input.GetTouch(0).phase == TouchPhase.Ended)
		   {
			 touch_ended();
		   }
       }
	}

	void Pc_input()
	{
		// Keyboard equivalents of the gestures; the else-if chain handles one key per call in this
		// order, so space wins over down when both go down together.
		if (Input.GetKeyDown("space"))
    	{
        	number = swape_haut;
    	}
        else if(Input.GetKeyDown("down"))
        {
        	number = swape_bas;
        }
        else if (Input.GetKeyDown("right"))
    	{
          anime.Stop();
          main_sprite.enabled = false;
        	number = swape_droit;
    	}
    	else if (Input.GetKeyDown("left"))
    	{
          anime.Stop();
          main_sprite.enabled = false;
        	number = swape_gauche;
        }
        else if (Input.GetKeyDown ("up"))
        {
			number = tap;
		}
		else if (Input.GetKey("q"))
		{
			// Held q counts as a hold on every call; touch_stationary then reads touch 0 or, with
			// no touch, measures zero distance.
			number = stationnaire;
			touch_stationary();
		}
		else if (Input.GetKey("`"))
		{
            if (player == null)
            {
              player = GameObject.Find("poule(Clone)");
            }
            player.GetComponent<update_info>().mightyPower();
		}
		else if (Input.GetKeyUp("q"))
      {
		// Reached on the release frame, because GetKey for q is false by then.
		memo_jet = 0;

		anime.Play ("end_jump");
      }
	}

	/// <summary>
	/// Reads touches 0 and 1 before the key test, so two touches must be present. True when they
	/// sit on opposite halves split at Screen.width / 2 in integer pixels: on a 1080-wide screen, x
	/// 900 and 200 qualify, 900 and 600 do not.
	/// </summary>
	public bool droit_et_gauche()
	{
		float i = Input.GetTouch(0).position.x;
		float j = Input.GetTouch(1).position.x;

		if (Input.GetKey("up") || (Screen.width / 2 < i && Screen.width / 2 > j) || (Screen.width / 2 > i && Screen.width / 2 < j) )
		 return true;
		return false;
	}
	public bool ecran_droit()
	{
	  if(Screen.width / 2 < Input.GetTouch(0).position.x)
		return true;
	  return false;
	}
   /// <summary>
   /// The left key counts too, and touch 0 is read only when that key is not held.
   /// </summary>
   public bool ecran_gauche()
    {
      if (Input.GetKey("left") || Screen.width / 2 > Input.GetTouch(0).position.x)
        return true;
      return false;
    }
	/// <summary>
	/// Scale x from 0.5 to 1 shows green, from 0.15 up to 0.5 orange, and anything else red, so 0.3
	/// is orange and a scale above 1 is red.
	/// </summary>
	void GestionColor()
	{
		if ( bar.transform.localScale.x >= 0.5f &&  bar.transform.localScale.x <= 1)
		{
          bar.GetComponent<SpriteRenderer>().color = Color.green;
		}
		else if ( bar.transform.localScale.x >= 0.15f && bar.transform.localScale.x < 0.5f)
		{
		  bar.GetComponent<SpriteRenderer>().color = jetOrange;
		}
		else
		{
		  bar.GetComponent<SpriteRenderer>().color = Color.red;
		}
	}

	/// <summary>
	/// Caps rising speed at vitmax + vity and horizontal speed at vitmax + vitx each way, 1.7 and
	/// ±2.9 for vitmax 1.5; falling is capped at 2 whatever vitmax is.
	/// </summary>
	void velocity_jet(float vitmax)
	{
	  float v_max_y = vitmax;

	  if (rigid.velocity.y > v_max_y + vity)
	  {
	    rigid.velocity = new Vector2(rigid.velocity.x, v_max_y + vity);
	  }
	  if (rigid.velocity.x > (vitmax + vitx))
      {
        rigid.velocity = new Vector2(vitmax + vitx, rigid.velocity.y);
      }
      if (rigid.velocity.x < -(vitmax + vitx))
      {
        rigid.velocity = new Vector2(-vitmax - vitx, rigid.velocity.y);
      }
     if(rigid.velocity.y<-2){
          rigid.velocity = new Vector2(rigid.velocity.x, -2);
        }
	}
	/// <summary>
	/// The first call only caches the two smoke particle systems under the player's jet_pack and
	/// prepares emission and velocity curves; jetpack control begins on the next call. The cached
	/// modules write through to their particle systems.
	/// </summary>
	public void input_jet()
     {
      if( smoke_R == null){
       player = GameObject.Find("poule(Clone)");
       smoke_R = player.transform.Find("jet_pack").GetChild(0).gameObject.GetComponent<UnityEngine.ParticleSystem>();
       smoke_L = player.transform.Find("jet_pack").GetChild(1).gameObject.GetComponent<UnityEngine.ParticleSystem>();
       emit = smoke_R.emission;
       emit2 = smoke_L.emission;
       rate.constantMax = 0;
       rate = new ParticleSystem.MinMaxCurve();
       vel = smoke_R.gameObject.GetComponent<ParticleSystem>().velocityOverLifetime;
	   vel2 = smoke_L.gameObject.GetComponent<ParticleSystem>().velocityOverLifetime;
       rate_vel = new ParticleSystem.MinMaxCurve();
       rate_vel.constantMax = -2.5f;
       }
       else
       {
          Vector2 pos_conteneur = player.transform.position;

          // An empty or overdrawn bar stops any jet sound once, plays the out-of-fuel sound and
          // sets scale x back to exactly 0.
          if (bar.transform.localScale.x <= 0)
          {
              if ( jet.son1 ||jet.son2 || jet.son3)
              {
                jet.son1 = false;
                jet.son2 = false;
                jet.son3 = false;
                GameObject.Find("music").GetComponent<AudioSource>().loop = false;
                GameObject.Find("music").GetComponent<AudioSource>().clip = null;
                son.jetpack_fuel();
              }
            // Subtracting its own x leaves x at 0, so a negative value is cleared.
            bar.transform.localScale -= new Vector3(bar.transform.localScale.x, 0);
          }
          GestionColor();// pour gerer les couleurs du carburant


          // ici c'est pour gérer l'inclinaison de la fumée, via l'inclinaison de la poulle
         emit.rateOverTime = rate;
         emit2.rateOverTime = rate;
		 vel.y = rate_vel;
		vel2.y = rate_vel;
         // One touch or a side key with fuel uses the one-contact jetpack mode, two touches or up
         // the two-contact mode; otherwise running jet sounds are silenced.
         if ((Input.GetKey ("left") || Input.GetKey ("right") || Input.touchCount == 1) && bar.transform.localScale.x > 0)
         {
             GetComponent<jetpack>().OneScreenContact();
         }
         else if ((Input.GetKey ("up") || Input.touchCount == 2) && bar.transform.localScale.x > 0)
         {
              GetComponent<jetpack>().TwoScreenContact();
         }
         else
         {
           if ( jet.son1 ||jet.son2 || jet.son3)
              {
                jet.son1 = false;
                jet.son2 = false;
                jet.son3 = false;
                GameObject.Find("music").GetComponent<AudioSource>().loop = false;
                GameObject.Find("music").GetComponent<AudioSource>().clip = null;
              }
         }

        if ( bar.transform.localScale.x <= 0)
        {
          emit.rateOverTime = rate;
          emit2.rateOverTime = rate;
        }
         // Eases the player back to upright on each call; the faster rate of 15 below applies once
         // both speed components are 0.1 or less.
         player.transform.rotation = Quaternion.Lerp(player.transform.rotation,Quaternion.Euler(0, 0, 0), Time.deltaTime * 3);
         if ( Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) <= 0.1f )
         {
           if ( Mathf.Abs(GetComponent<Rigidbody2D>().velocity.y) <= 0.1f)
           {
           if (player == null)
            {
              player = GameObject.Find("poule(Clone)");
            }
             player.transform.rotation = Quaternion.Lerp(player.transform.rotation,Quaternion.Euler(0, 0, 0), Time.deltaTime * 15);

           }
         }
         // ici systeme permettant de faire fonctionner la jetpack quand la volocité v=0
         if ( GetComponent<Rigidbody2D>().velocity.x == 0 )
         {
           	if ( GetComponent<Rigidbody2D>().velocity.y == 0 )
           	{
           	  // Exact zero on both axes is required; any nonzero component resets the count.
           	  securityStop++;
           	}
           	else securityStop = 0;
         }
         else securityStop = 0;
         if ( GetComponent<Rigidbody2D>().velocity.x == 0 )
         {
           if ( GetComponent<Rigidbody2D>().velocity.y == 0 )
           {
           	// on recupere l'energie
            if ( bar.transform.localScale.x < 1 && securityStop >= 25 && Input.touchCount == 0)
            {
              // Refills by powerRecup per call only after 25 motionless calls with no touch; from
              // 0.99 the bar reaches 1.01, is clamped to 1 below and both jet_pack children are
              // deactivated.
              bar.transform.localScale = new Vector3 (bar.transform.localScale.x + powerRecup,bar.transform.localScale.y,1);
               if ( bar.transform.localScale.x > 1)
               {
                  securityStop = 0;
                  bar.transform.localScale = new Vector3 (1,bar.transform.localScale.y,1);
                  player.transform.Find("jet_pack").GetChild(0).gameObject.SetActive(false);
                  player.transform.Find("jet_pack").GetChild(1).gameObject.SetActive(false);
               }
            }
           }
         }

         velocity_jet(vitmax_y);

		// Unless SetTouche(true) was called since the previous call, horizontal speed above 1.8
		// drops toward zero by 0.05 per frame at 60 fps; touche is cleared after each use.
		if (!touche)
		{
		  if ( Mathf.Abs( rigid.velocity.x) > 1.8f)
		  {
		    if (rigid.velocity.x > 0)
		    	rigid.velocity = new Vector2(rigid.velocity.x - (0.05f * Time.deltaTime * 60),rigid.velocity.y);
		    else
		    	rigid.velocity = new Vector2(rigid.velocity.x + (0.05f * Time.deltaTime * 60),rigid.velocity.y);

		  }
      }
       touche = false;
      }
     }

	/// <summary>
	/// Adds sensibi degrees per frame at 60 fps to the shared angle and applies it around z; at 3
	/// per step, 357 becomes 360, then the next step restarts from 0 and gives 3.
	/// </summary>
	void add_rotation(float sensibi,int reset )
	{
	   if (rotate >= reset  - 0.1f)
	     resetRotate();
	   rotate += sensibi * Time.deltaTime * 60f;
	   transform.rotation = Quaternion.Euler(0,0,rotate);
	}
	/// <summary>
	/// Subtracts with no wrap, so the angle can go below zero; getRotate reports its size.
	/// </summary>
	void sub_rotation(float sensibi , int reset)
	{
      rotate -= sensibi * Time.deltaTime * 60f;
      transform.rotation = Quaternion.Euler(0,0,rotate);
	}

	/// <summary>
	/// One frame of submarine control: gravity is off and leftover velocity is zeroed, so motion
	/// comes only from rotation and Translate.
	/// </summary>
	public void input_sous_marin(float vitesse)
	{
      // Initialises the cached references when this runs before Start has.
      if ( rigid == null)
      {
        Start();
      }
		rigid.gravityScale = 0f;
        if( rigid.velocity.y != 0)
        {
          rigid.velocity = new Vector2(rigid.velocity.x, 0);// ici pour reset le velocity des pertes de vitesse plus petite que zero
        }

        if ( rigid.velocity.x != 0)
        {
		  rigid.velocity = new Vector2(0,rigid.velocity.y);// reset du x (petite perte de 0.000000256f)
        }

		// pour que le sous marin puisse bouger
		if ( Iupdate.stop == false)
		{
		  if(Input.GetKey("left"))
		  {
		    add_rotation(sensibility,360);
		  }
		  if( (Input.GetKey("right")))
          {
            sub_rotation(sensibility,0);
		  }
          // One touch turns toward the touched side: the right half subtracts degrees and the left
          // half adds them.
          if (Input.touchCount == 1)
          {
		    if ( accel_state == 0)
		    {
				son.sub_prop();
				accel_state = 1;
		    }
            if (ecran_droit())
            {
             sub_rotation(sensibility,-360);
            }
            else if (ecran_gauche())
            {
              add_rotation(sensibility,360);
            }
          }
          else if (Input.touchCount == 2 || Input.GetKey("up"))
          {
                // Two touches or up switch state back to 0 and play the acceleration sound once.
                if ( accel_state == 1)
                {
                  accel_state = 0;
                  son.sub_accel2();
                }
                // Speed is replaced by 0.05 in the direction of the current scale x only when up
                // is held or the two touches are on opposite halves.
                if (Input.GetKey("up") || droit_et_gauche())
                {
                 if( transform.localScale.x < 0)
                  vitesse = -0.05f;//check pour accelener dans les 2 sens
                 else
                  vitesse = 0.05f;
                }
          }
          else
          {
            if ( accel_state == 0)
            {
              son.sub_prop();
              accel_state = 1;
            }
          }
			// Moves along the object's own x axis, which follows its rotation; vitesse is per
			// frame at 60 fps.
			transform.Translate( vitesse * Time.deltaTime * 60 ,0,0);
		}
		else // retour à l'état normal
		{
           // While stopped, a press held from before only zeroes number; releasing everything sets
           // blocksub, and the next press clears stop, calls appuie_quit and keeps blocksub at 1
           // for a second.
           if ( ( Input.touchCount == 1 || Input.touchCount == 2  || Input.anyKey ) && blocksub == 0) // changement de phase
           {
             number = 0;
           }
           else if ( Input.touchCount == 0 && !Input.anyKey )
           {
           	 blocksub = 1;
           }
           else
           {
              Iupdate.stop = false;
              StartCoroutine(blockSub());
          	  GameObject.Find("Main Camera").GetComponent<button>().appuie_quit();
           }
		}
	}

	/// <summary>
	/// After one second of scaled time this reopens the press check in the stopped branch.
	/// </summary>
	IEnumerator blockSub()
  	{
      yield return new WaitForSeconds(1);
      blocksub = 0;
  	}
}
