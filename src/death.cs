/*
 * Plays the player's death once. deathAnim finds the player by name and sets update_info.death so
 * that later calls do nothing. It then hides the sprites and disables the colliders, and picks a
 * sound, gravity, mass and upward push from the cause of death. A coroutine mutes the ambient and
 * music sources one second later, and the player's light is locked. OnTriggerEnter2D starts the
 * death on arrows and lava, setting deadInci first so that deathAnim chooses the fire branch.
 */
using UnityEngine;
using System.Collections;

public class death : MonoBehaviour
{
    #region VARIABLES
    private GameObject player;
    public bool monster;

    #endregion

    public void deathAnim()
    {
        player = GameObject.Find("poule(Clone)");
        if (player == null)
        {
            print("Error cannot find player!");
            return;
        }
        // The flag is set before anything else, so a second hit during the animation leaves the
        // first one running untouched.
        if (!player.GetComponent<update_info>().death)
        {
            player.GetComponent<update_info>().death = true;
            Transform corp = player.transform.Find("corp");
            // Slots are indexed by TOUT values. The loop below and the branches that read the
            // TOUT.ZERO, TOUT.ONZE and TOUT.QUINZE slots depend on this layout.
            Transform[] sprites = new Transform[16];
            sprites[(int)TOUT.ZERO] = player.transform.Find("face");
            sprites[(int)TOUT.UN] = corp.transform.Find("tete");
            sprites[(int)TOUT.DEUX] = corp.transform.Find("corps");
            sprites[(int)TOUT.TROIS] = corp.transform.Find("bouche");
            sprites[(int)TOUT.QUATRE] = corp.transform.Find("ba");
            sprites[(int)TOUT.CINQ] = player.transform.Find("minijet");
            sprites[(int)TOUT.SIX] = player.transform.Find("waterWheel");
            sprites[(int)TOUT.SEPT] = player.transform.Find("divingSuit");
            sprites[(int)TOUT.HUIT] = player.transform.Find("bouee");
            sprites[(int)TOUT.NEUF] = corp.transform.Find("roues");
            sprites[(int)TOUT.DIX] = player.transform.Find("subMarin");
            sprites[(int)TOUT.ONZE] = player.transform.Find("deathIncinerated");
            sprites[(int)TOUT.DOUZE] = player.transform.Find("jet_pack");
            sprites[(int)TOUT.TREIZE] = player.transform.Find("DetectorAmpoule");
            sprites[(int)TOUT.QUATORZE] = player.transform.Find("secret");
            // roue is found under the child of corp at index TOUT.UN, not under corp itself.
            sprites[(int)TOUT.QUINZE] = corp.transform.GetChild((int)TOUT.UN).Find("roue");

            player.GetComponent<Rigidbody2D>().velocity = new Vector2((int)TOUT.ZERO, (int)TOUT.UN);

            // With the body and edge colliders off and the body non-kinematic, the upward push
            // applied below sends the player up and then down through the level. The detector and
            // secret colliders are also turned off, so no pickups or sensors react during the
            // fall.
            player.GetComponent<BoxCollider2D>().enabled = false;
            player.GetComponent<EdgeCollider2D>().enabled = false;
            sprites[(int)TOUT.TREIZE].gameObject.GetComponent<BoxCollider2D>().enabled = false;
            sprites[(int)TOUT.QUATORZE].gameObject.GetComponent<BoxCollider2D>().enabled = false;

            player.GetComponent<Rigidbody2D>().isKinematic = false;
            sprites[(int)TOUT.DIX].GetComponent<BoxCollider2D>().enabled = false;
            // Turning off looping lets the current track end instead of repeating.
            GameObject.Find("music").GetComponent<AudioSource>().loop = false;
            // Hides the sprite of each slot below TOUT.TREIZE except the wheels slot (TOUT.NEUF),
            // whose edge collider is disabled instead. For the jet_pack slot (TOUT.DOUZE), the
            // parent is set upright and the first two children, the smoke objects that jetpack
            // drives, are switched off.
            for (int i = (int)TOUT.ZERO; i < (int)TOUT.TREIZE; i++)
            {
                if (i != (int)TOUT.NEUF)
                {
                    sprites[i].GetComponent<SpriteRenderer>().enabled = false;
                    if (i == (int)TOUT.DOUZE)
                    {
                        sprites[i].transform.parent.localRotation = Quaternion.identity;
                        sprites[i].transform.GetChild((int)TOUT.ZERO).gameObject.SetActive(false);
                        sprites[i].transform.GetChild((int)TOUT.UN).gameObject.SetActive(false);
                    }
                }
                else
                {
                    sprites[i].GetComponent<EdgeCollider2D>().enabled = false;
                }
            }
            // The order of the branches sets the priority: submarine, then fire, then drowning,
            // then the default. The first flag that is set wins even if others are set too. A fire
            // death, for example, uses gravity 2.5, mass 3 and a force of 1200, while drowning
            // uses 1.5, 2 and 380.
            if (player.GetComponent<update_info>().sous_marin)
            {
                GameObject.Find("music").GetComponent<music>().death_oxygene();
                player.GetComponent<Rigidbody2D>().gravityScale = 2.5f;
                player.GetComponent<Rigidbody2D>().mass = 3;
                player.GetComponent<Rigidbody2D>().AddForce(new Vector2((int)TOUT.ZERO, 700));
                player.GetComponent<player_sprite>().SubFace.GetComponent<SpriteRenderer>().enabled = true;
                player.GetComponent<player_sprite>().sous_marin.GetComponent<SpriteRenderer>().enabled = false;
                player.transform.rotation = Quaternion.identity;
            }
            else if (player.GetComponent<update_info>().deadInci)
            {
                GameObject.Find("music").GetComponent<music>().death_fire();
                sprites[(int)TOUT.ZERO].GetComponent<SpriteRenderer>().enabled = false;
                sprites[(int)TOUT.ONZE].GetComponent<SpriteRenderer>().enabled = true;
                player.GetComponent<desact_sprite>().off();
                player.GetComponent<Rigidbody2D>().gravityScale = 2.5f;
                player.GetComponent<Rigidbody2D>().mass = 3;
                player.GetComponent<Rigidbody2D>().AddForce(new Vector2((int)TOUT.ZERO, 1200));
            }
            else if (player.GetComponent<update_info>().deadWater)
            {
                GameObject.Find("music").GetComponent<music>().death_oxygene();
                sprites[(int)TOUT.ZERO].GetComponent<SpriteRenderer>().enabled = true;
                sprites[(int)TOUT.QUINZE].GetComponent<SpriteRenderer>().enabled = false;
                player.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
                player.GetComponent<Rigidbody2D>().mass = 2;
                player.GetComponent<Rigidbody2D>().AddForce(new Vector2((int)TOUT.ZERO, 380));
            }
            else
            {
                // In the default case the sound depends first on being under water, then on
                // monster, and otherwise is a hit. The push is 500 with a buoy or under water and
                // 900 otherwise, at gravity 3.5 and mass 4.
                if (player.GetComponent<water_info>().sous_leau)
                {
                    GameObject.Find("music").GetComponent<music>().death_oxygene();
                }
                else if (monster)
                {
                    GameObject.Find("music").GetComponent<music>().death_enemy();
                }
                else
                {
                    GameObject.Find("music").GetComponent<music>().death_hit();
                }
                sprites[(int)TOUT.ZERO].GetComponent<SpriteRenderer>().enabled = true;
                sprites[(int)TOUT.QUINZE].GetComponent<SpriteRenderer>().enabled = false;
                player.GetComponent<Rigidbody2D>().gravityScale = 3.5f;
                player.GetComponent<Rigidbody2D>().mass = 4;
                if (player.GetComponent<update_info>().bouee || player.GetComponent<water_info>().sous_leau)
                {
                    player.GetComponent<Rigidbody2D>().AddForce(new Vector2((int)TOUT.ZERO, 500));
                }
                else
                {
                    player.GetComponent<Rigidbody2D>().AddForce(new Vector2((int)TOUT.ZERO, 900));
                }
            }
            StartCoroutine(stopson());

            player.transform.Find("Light").GetComponent<Ambiance_Light>().Lock();
        }
    }

    IEnumerator stopson()
    {
        // Both sources are muted one second after the death begins, when the death sound has
        // already started.
        yield return new WaitForSeconds(1f);
        GameObject.Find("ambient").GetComponent<AudioSource>().mute = true;
        GameObject.Find("music").GetComponent<AudioSource>().mute = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // For an arrow, the arrow object is destroyed after the death starts, and the main
        // camera's button is shown.
        if (other.gameObject.name == "push_fleche(Clone)")
        {
            deathAnim();
            Destroy(other.gameObject);
            GameObject.Find("Main Camera").GetComponent<button>().active_button();
        }
        else if (other.gameObject.name == "Slave_B_6_6(Clone)" || other.gameObject.name == "lave_B_6_6(Clone)")
        {
            // deadInci is set before deathAnim because deathAnim reads the cause flags only once,
            // during its first call.
            gameObject.GetComponent<update_info>().deadInci = true;
            deathAnim();
            GameObject.Find("Main Camera").GetComponent<button>().active_button();
        }
        else if (other.gameObject.name == "lavoman(Clone)")
        {
            gameObject.GetComponent<update_info>().deadInci = true;
            deathAnim();
            GameObject.Find("Main Camera").GetComponent<button>().active_button();
        }
    }
}
