using UnityEngine;

//minijp est un script en relation avec le saut et la fuseé

public class minijp : MonoBehaviour
{
    public float fuelmini = 100.0f;                     // Fuel de la fusée d'origine 
    public bool jetPret = false;                        // Détermine si le joueur a le droit à un double saut
    public bool jetUtilisation = false;                 // Bloque la possibilité de double saut 2 fois à la suite
    private music son;                                  // Référence vers music

    //Appelle le script music
    void Start()
    {
        son = GameObject.Find("music").GetComponent<music>();
    }

    // Fonction permettant de calcul le saut principal:
    // jump(x,displacement);
    // Les paramètres ont besoin de la valeur x et d'un pourcentage de saut
    public void pre_jump()
    {
        GetComponent<choice_update>().plateform_trigger(true);
        GetComponent<moving>().jump(0, GetComponent<input_poule>().saut);
        GetComponent<choice_update>().sur_plateform = false;
        jetPret = true;
        jetUtilisation = true;
    }

    // Fonction gérant le saut avec la fusée
    //Le paramètre acceleration servent à accelerer la fusée
    public void minij_activ(float vitesse)
    {
        GetComponent<player_sprite>().activ_jet();
        GetComponent<choice_update>().sur_plateform = false;
        GetComponent<choice_update>().plateform_trigger(true);
        transform.Find("minijet/flammes").gameObject.SetActive(true);
        // The sideways push is scaled by deltaTime*60, so vitesse is per frame at 60 fps.
        transform.Translate(vitesse * Time.deltaTime * 60, 0, 0);
        son.second_jump();
        GetComponent<moving>().jump(0, GetComponent<input_poule>().saut);
        // The rocket jump consumes the double jump. FixedUpdate refills it only on landing.
        jetPret = false;
        jetUtilisation = true;
    }

}
