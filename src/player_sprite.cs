/*
 * Switches the player's layered sprite renderers on and off for each game state: submarine look,
 * eyes, jet effects, the blocked stance and its release. Most methods toggle
 * SpriteRenderer.enabled on GameObjects set in the Inspector, so every referenced field must be
 * assigned or the call throws. active_bloquer and desactiv_bloquer work as a pair. The first hides
 * equipment and shows the face or the submarine. The second shows the rollerblade look and hides
 * the rest, but only when update_info.jetpack is false. The jet_pack effects are children 0 and 1,
 * deactivated as whole GameObjects.
 */
using UnityEngine;

/// <summary>
/// Distribue l'activation des sprite sur le joueur.
/// </summary>
public class player_sprite : MonoBehaviour
{

    // renderer grabber
    public GameObject parachute, parachute_off;
    /// <summary>
    /// Each needs a SpriteRenderer, fetched with GetComponent on every call.
    /// </summary>
    public GameObject face, bouee, roue, miniJet, sous_marin, jet_pack, main, Scaphandre;
    public GameObject yeux_droit, yeux_gauche, ending_lvl;
    public GameObject cp;
    public GameObject SubFace;

    public void sous_marin_visuel()
    {

        // Nothing here restores the face; desactiv_bloquer and active_bloquer change these two
        // again.
        sous_marin.GetComponent<SpriteRenderer>().enabled = true;
        face.GetComponent<SpriteRenderer>().enabled = false;

    }



    //désactive le jet du mini jet
    public void desactive_jet()
    {
        //enleve effet lors du parachute
        miniJet.GetComponent<SpriteRenderer>().enabled = false;
    }

    public void WaterDesactive()
    {
        // Also hides the mini jet, so water turns off both jet effects at once.
        desactive_jet();
        //desactive effet
        jet_pack.GetComponent<SpriteRenderer>().enabled = false;
        // Deactivating the GameObjects stops their scripts and children too, not only their
        // rendering; jet_pack must have at least two children.
        jet_pack.transform.GetChild(0).gameObject.SetActive(false);
        jet_pack.transform.GetChild(1).gameObject.SetActive(false);
    }

    //reactive le jet
    public void activ_jet()
    {
        //active effet jet
        miniJet.GetComponent<SpriteRenderer>().enabled = true;
    }

    //active droit
    public void activ_yeux_d()
    {
        yeux_droit.GetComponent<SpriteRenderer>().enabled = true;
    }

    //desac oeil droit
    public void desac_yeux_d()
    {
        yeux_droit.GetComponent<SpriteRenderer>().enabled = false;
    }

    //active gauche
    public void activ_yeux_g()
    {
        yeux_gauche.GetComponent<SpriteRenderer>().enabled = true;
    }

    //desac oeil gauche
    public void desac_yeux_g()
    {
        yeux_gauche.GetComponent<SpriteRenderer>().enabled = false;
    }

    private void active_ending()
    {
        // Swaps the face for the cp and ending_lvl sprites.
        face.GetComponent<SpriteRenderer>().enabled = false;
        cp.GetComponent<SpriteRenderer>().enabled = true;
        ending_lvl.GetComponent<SpriteRenderer>().enabled = true;
    }



    //arrete tout les sprites
    public void active_bloquer()
    {
        // Runs first, so any of these renderers it touches end in the state set below.
        GetComponent<desact_sprite>().off();

        // Submarine mode decides the body shown while blocked: the face on land, the submarine
        // sprite otherwise.
        if (!GetComponent<update_info>().sous_marin)
        {
            face.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            face.GetComponent<SpriteRenderer>().enabled = false;
            sous_marin.GetComponent<SpriteRenderer>().enabled = true;
        }

        //poule a l'arrêt
        main.GetComponent<SpriteRenderer>().enabled = false;

        //desactive parachute
        parachute_off.GetComponent<SpriteRenderer>().enabled = false;

        //desac parachute
        parachute.GetComponent<SpriteRenderer>().enabled = false;

        //desac rollerblade
        roue.GetComponent<SpriteRenderer>().enabled = false;

        //desac mini jet
        miniJet.GetComponent<SpriteRenderer>().enabled = false;
    }

    //remet les sprites
    public void desactiv_bloquer()
    {

        // With jetpack set nothing is changed, so the blocked sprites stay as they are.
        if (!GetComponent<update_info>().jetpack)
        {
            if (!GetComponent<update_info>().sous_marin)
            {
                // desact_sprite.on and the rollerblade come back only outside submarine mode.
                GetComponent<desact_sprite>().on();

                roue.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                sous_marin.GetComponent<SpriteRenderer>().enabled = true;
            }

            // Face, jetpack, hand, eyes, both parachute sprites and the mini jet are hidden in
            // every non-jetpack case.
            face.GetComponent<SpriteRenderer>().enabled = false;

            jet_pack.GetComponent<SpriteRenderer>().enabled = false;
            jet_pack.transform.GetChild(0).gameObject.SetActive(false);
            jet_pack.transform.GetChild(1).gameObject.SetActive(false);
            main.GetComponent<SpriteRenderer>().enabled = false;

            desac_yeux_d();
            desac_yeux_g();

            parachute_off.GetComponent<SpriteRenderer>().enabled = false;
            parachute.GetComponent<SpriteRenderer>().enabled = false;

            miniJet.GetComponent<SpriteRenderer>().enabled = false;

            // Runs after the branch above, so the submarine sprite ends hidden in both cases.
            sous_marin.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

}
