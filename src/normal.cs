using UnityEngine;

/// <summary>
/// normal est le script qui géré tout les déplacement du joueur
/// </summary>
public class normal : MonoBehaviour {

    private Rigidbody2D rigid;          // Référence vers le rigidbody
    public float Velox2 = 0.03f;         // Vitesse de départ en x
    public float Velox;                 // Vitesse de départ en y
    private bool WaterEffect = false;   // Attribut pour savoir si le joueur s'enfonce lentement ou rapidement
    private float posy;                 // Attribut avec la position y du joueur

    //Attribut renvoyés vers les scripts water_input et choix_update
    private float parachute_timer = 0.0f;
    private water_input water;
    private update_info Iupdate;
    private GestionSpeed speed;

	void Start () {
        water = GetComponent<water_input>();
        Iupdate = GetComponent<update_info>();      // référence vers update_info
        speed = GetComponent<GestionSpeed>();
        rigid = GetComponent<Rigidbody2D>();
	}

    public void SetWaterEffect(bool Value)
    {
        WaterEffect = Value;
    }

    //Meilleur gestion de la position du joueur lors de l'entrée ou de la sortie de l'eau
    // Number est le paramètre pour savoir si le joueur est arrivé sur terre

    /*
     * Physique dans l'eau du Joueur
     * 
     * On reference de la descente : Velox
     * Enfin on reference les mouvements dans l'eau : Velox2
     * 
     * Velox correspond à la force qui fait couler le joueur
     * Velox2 correspond aux mouvements dans latéral dans l'eau 
     * 
     * Le système de descente dépend de deux variables :
     * 
     * descend et surlesol
     * que si les deux variables sont validés, descend se produit
     * Parcontre l'immersion du joueur dans l'eau ne concerne pas les deux variables
     * 
     */

    public void WaterPhysiqueGestion(int number, float vitesse)
    {
        // The forced descent applies only while descend is set and the player is off the ground.
        if(water.descend == true && Iupdate.surlesol == false)
        {
            rigid.gravityScale = 0.0f;
            posy = transform.position.y;
            transform.Translate(0.0f, -Velox * Time.deltaTime * 60, 0);
            Vector3 posnow = transform.position;
            // If the translate did not move the player, for example when blocked, the descent
            // stops.
            if (posnow.y.CompareTo(posy) == 0)
            {
                water.descend = false;
            }

            // Sinking speed ramps by 0.00075 per frame toward |vitesse|+0.05, and is clamped to
            // |vitesse| once it is higher.
            if (speed.Abs(vitesse) + 0.05f > speed.Abs(Velox))
                Velox += 0.00075f;

            else
                if (Mathf.Abs(Velox) > speed.Abs(vitesse))
                    Velox = speed.Abs(vitesse);


            // Lateral water speed ramps by 0.0005 per frame and never exceeds |vitesse|.
            if (Mathf.Abs(vitesse) > Mathf.Abs(Velox2))
                Velox2 += 0.0005f;
            else
                if (Velox2 > Mathf.Abs(vitesse))
                    Velox2 = Mathf.Abs(vitesse);
        }
        else
        {
            posy = transform.position.y;
            // The slow drift applies only while falling or at rest and off the ground. Otherwise
            // normal gravity (0.5) and direct movement take over.
            if (rigid.velocity.y <= 0.0f && Iupdate.surlesol == false)
            {
                rigid.gravityScale = 0.0f;
                // The sign of vitesse picks the direction. Velox2 itself stays positive.
                transform.Translate(((vitesse < 0.0) ? -Velox2 : Velox2) * Time.deltaTime * 60, -Velox * Time.deltaTime * 60, 0);

                //Augmenter progressivement en y
                if(speed.Abs(vitesse) + 0.05f > speed.Abs(Velox))
                    Velox += 0.0005f;

                else
                    if(Mathf.Abs(Velox) > speed.Abs(vitesse))
                        Velox = speed.Abs(vitesse);


                //Augmenter progressivement en x
                if (Mathf.Abs(vitesse) > Mathf.Abs(Velox2))
                    Velox2 += 0.0005f;
                else
                    if (Velox2 > Mathf.Abs(vitesse))
                        Velox2 = Mathf.Abs(vitesse);


                // Without the water effect, a sink speed close to the limit is reset to 0.025,
                // keeping the normal descent slow.
                if (!WaterEffect && Velox > speed.Abs(vitesse) - 0.02f)
                {
                    Velox = 0.025f;
                }
                                
            }
            else
            {
                WaterEffect = false;
                transform.Translate(vitesse * Time.deltaTime * 60, 0, 0);
                rigid.gravityScale = 0.5f;
            }
            GetComponent<choice_update>().PlatGestion(posy);
            // This path always ends the forced descent.
            water.descend = false;
        }
        water.snb_ended(number, vitesse);
        if (GetComponent<water_info>().sous_leau == true)
        {
            GetComponent<GestionLifeBar>().BarWaterGestion();
        }
        // Drowning triggers when the life bar is empty, checked after the bar update above.
        if(GetComponent<choice_update>().life_bar.fillAmount <= 0.0f)
        {
            GetComponent<playerDeath>().MortNoyee();
        }
    }

    //Reprise des caractèristiques général par défaut
    public void reprise_etat_normal()
    {
        GetComponent<minijp>().jetPret = true; 
        GetComponent<water_info>().sous_leau = false;
        GetComponent<player_sprite>().desactiv_bloquer();
        GetComponent<choice_update>().life_bar.fillAmount = 1.0f;
        GetComponent<choice_update>().life_bar.enabled = false;
        GetComponent<update_info>().head.enabled = false;
        GetComponent<water_input>().rigid.mass = 2;
        GetComponent<water_input>().rigid.gravityScale = 2.0f;
        GetComponent<update_info>().bouee = false;
        GetComponent<water_input>().onWater = false;
        GetComponent<water_input>().setIsDivingSuits(false);
        GetComponent<input_poule>().bouee.enabled = false;
        GetComponent<update_info>().vitesse = 0.05f;
        GetComponent<Rigidbody2D>().gravityScale = 3f;
    }
}
