using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// Classe etoile_alum permet d'attribuer les etoiles du menu et du menu level choose si elles sont gagnees ou non; La premiere etoile est obtenu si le joueur reussit le niveaux; La deuxieme s'il reussit le niveau en obtenant au moins 60% des coins; la troisieme s'il reussit le niveau en obtenant au moins 80% des coins; la quatrieme s'il reussit le niveau en obtenant tous les coins
/// </summary>
public class etoile_alum : MonoBehaviour
{
    /// <summary>
    /// variable player contient l'objet du personnage
    /// </summary>
    GameObject player;

    /// <summary>
    /// variable lvl_name contient le nom du niveaux
    /// </summary>
    string lvl_name;

    /// <summary>
    /// variable d'etat d'une etoile
    /// </summary>
    public int variable;

    /// <summary>
    /// Fonction qui permet d'executer le code suivant avant toute les fonction update et start; la fonction permet d'initialiser les variables du jeu
    /// </summary>
    public void Awake()
    {
        //recuperer l'objet du personnage
        player = GameObject.Find("poule(Clone)");
        //l'image de chaque etoile est initialement a Clear qui signifie l'absence de couleur pour les images c'est image d'une etoile
        GetComponent<Image>().color = Color.clear;
        //on recupere le nom du niveau du jeu
        lvl_name = PlayerPrefs.GetString("nameOfLevel");
        //on recupere le script text_cb pour savoir si les fonctions check_print a était execute, le but de cette fonction et d'enrgistrer le nombre de coin obtenu lors de la partie
        GameObject.Find("text_cb").GetComponent<touch_for_button>().check_print();
        //on recupere le script text_ma pour savoir si la fonction martache_print() a été executee, le but de cette fonction et d'enregsiter le nombre de martache sur l'ecran(seulement quand la partie demarre)
        GameObject.Find("text_ma").GetComponent<touch_for_button>().martache_print();
        //si l'image de l'etoile contient le nom etoile alors l'etoile est attribuee
        if (gameObject.name == "etoile")
        {
            //on change la couleur de l'image a blanc ce qui donne une vrai etoile
            GetComponent<Image>().color = Color.white;
            //quand le joueur pour la premier fois a cette etoile on affecte la cle etoile1 au nom du niveau et elle a pour valeur OK
            if (!PlayerPrefs.HasKey("etoile1" + lvl_name))
            {
                // The "etoile1" key is checked first so replaying a finished level never raises
                // All_etoile twice; the same guard is used for each star and the cup.
                PlayerPrefs.SetString("etoile1" + lvl_name, "ok");
                //pour chaque etoile on ajoute une valeur a la cle All_etoile
                PlayerPrefs.SetInt("All_etoile", PlayerPrefs.GetInt("All_etoile") + 1);
            }
            // variable counts only this one object's star, so it ends at 0 or 1, never the level
            // total.
            variable++;
        }
        else if (gameObject.name == "etoile2")
        {
            //si le personnage a plus de 60% des coins du niveau on attribue cette etoile et on met a jour la valeur du nombre d'etoile obtenu
            if (player.GetComponent<item_map>().coins >= PlayerPrefs.GetInt(PlayerPrefs.GetString("nameOfLevel")+"max_coins") * 0.6f && player.GetComponent<item_map>().piece >= 3)
            {
                // Both rules must hold: with max_coins 10 this needs at least 6 coins and piece at
                // least 3.
                GetComponent<Image>().color = Color.white;
                if (!PlayerPrefs.HasKey("etoile2" + lvl_name))
                {
                    // All_etoile is raised before the level key is written; both are written only
                    // on the first award, so the order between them has no effect.
                    PlayerPrefs.SetInt("All_etoile", PlayerPrefs.GetInt("All_etoile") + 1);
                    PlayerPrefs.SetString("etoile2" + lvl_name, "ok");
                }
                variable++;

            }

        }
        else if (gameObject.name == "etoile3")
        {  
            //si le personnage a plus de 80% des coins du niveau on attribue cette etoile et on met a jour la valeur du nombre d'etoile obtenu
            if (player.GetComponent<item_map>().coins >= PlayerPrefs.GetInt(PlayerPrefs.GetString("nameOfLevel") + "max_coins") * 0.8f && player.GetComponent<item_map>().piece >= 5)
            {
                // With max_coins 10 this needs at least 8 coins, since 10 * 0.8 = 8, and piece at
                // least 5.
                GetComponent<Image>().color = Color.white;
                if (!PlayerPrefs.HasKey("etoile3" + lvl_name))
                {
                    PlayerPrefs.SetInt("All_etoile", PlayerPrefs.GetInt("All_etoile") + 1);
                    PlayerPrefs.SetString("etoile3" + lvl_name, "ok");
                }
                variable++;
            }

        }
        //si le personnage a tous les coins du niveau on attribue cette etoile
        else if (gameObject.name == "coupe" && player.GetComponent<item_map>().coins == PlayerPrefs.GetInt(PlayerPrefs.GetString("nameOfLevel") + "max_coins") && player.GetComponent<item_map>().piece == 6)
        {
            // The cup needs coins exactly equal to max_coins and piece exactly 6, so a coin count
            // above the stored maximum never earns it.
            GetComponent<Image>().color = Color.white;
            if (!PlayerPrefs.HasKey("coupe" + lvl_name))
            {
                // Cups are counted in All_coupe, a separate key from All_etoile, so a cup never
                // moves the star achievements.
                PlayerPrefs.SetInt("All_coupe", PlayerPrefs.GetInt("All_coupe") + 1);
                PlayerPrefs.SetString("coupe" + lvl_name, "ok");
            }
            variable++;

        }
        //on appelle cette fonction pour verifier si le personnage peut debloquer des trophees et l'open achievement de google
        check_achievement();


    }
    /// <summary>
    /// Fonction check_achievement permet de debloquer un trophee suivant le nombre d'etoile et de coupe que le personnage a gagnes
    /// </summary>
    private void check_achievement()
    {
        // on teste si la valeur de la cle nombre d'etoile obtenu est egal a 20
        if (PlayerPrefs.GetInt("All_etoile") == 20)
        {
            // on appelle le service google play pour debloquer le trophee si on a 20 etoiles
            Social.ReportProgress("ACHIEVEMENT_ID_STAR_20", 100.0f, (bool sucess) => { print("star 20 achieve"); });

        }
        else if (PlayerPrefs.GetInt("All_etoile") == 50)
        {
            // Each test is an exact equality, so an achievement is reported only when the total
            // lands on that value during an award; a total that jumps past it is never reported
            // here.
            Social.ReportProgress("ACHIEVEMENT_ID_STAR_50", 100.0f, (bool sucess) => { print("star 50 achieve"); });

        }
        else if (PlayerPrefs.GetInt("All_etoile") == 100)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_STAR_100", 100.0f, (bool sucess) => { print("star 100 achieve"); });

        }
        else if (PlayerPrefs.GetInt("All_etoile") == 200)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_STAR_200", 100.0f, (bool sucess) => { print("star 200 achieve"); });

        }
        else if (PlayerPrefs.GetInt("All_etoile") == 300)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_STAR_300", 100.0f, (bool sucess) => { print("star 300 achieve"); });

        }
        //si le nombre de coupe est egal a 3 on appelle le service google play
        if (PlayerPrefs.GetInt("All_coupe") == 3)
        {
            // The cup checks form a second chain, independent of the stars, so one call can report
            // one star and one cup achievement.
            Social.ReportProgress("ACHIEVEMENT_ID_CUP_3", 100.0f, (bool sucess) => { print("coupe 3 achieve"); });

        }
        else if (PlayerPrefs.GetInt("All_coupe") == 50)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_CUP_50", 100.0f, (bool sucess) => { print("coupe 50 achieve"); });

        }
        else if (PlayerPrefs.GetInt("All_coupe") == 100)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_CUP_100", 100.0f, (bool sucess) => { print("coupe 100 achieve"); });

        }
    }


}
