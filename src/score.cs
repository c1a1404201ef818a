using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Classe qui permet d'afficher le score 
/// </summary>
public class score : MonoBehaviour
{
    /// <summary>
    /// variable qui contient l'objet du personnage
    /// </summary>
    GameObject player;
    /// <summary>
    /// variable qui contient la valeur du score
    /// </summary>
    int my_score;
    /// <summary>
    /// variable qui contient l'objet cible text pour afficher le score
    /// </summary>
    Text text;
    /// <summary>
    /// variable qui contient le script item_map
    /// </summary>
    item_map item;
    /// <summary>
    /// fonction qui permet d'excuter le script suivant au lancement de la scene 
    /// </summary>
    void Start ()
    {
        //on recupere l'objet du personnage du jeu
        if (player == null)
        {
            // The player is found by its runtime clone name; if it is not yet spawned, Update
            // keeps searching each frame.
            player = GameObject.Find("poule(Clone)");
        }
        //on recupere le score du personnage sil a trouvee le script
        if (player != null)
        {
            my_score = player.GetComponent<item_map>().score;
        }
        text = GetComponent<Text>();	
	}
	
	/// <summary>
    /// fonction qui et execute a chaque iteration de la scene 
    /// </summary>
	void Update ()
    {
        //on teste si l'objet player pas null
        if (player == null)
        {
            //on recherche l'objet du personnage dans la scene
            player = GameObject.Find("poule(Clone)");
        }
        //on teste si le script item pas null
        else if (item == null || item.gameObject != player)
        {
            // item is cached again when the player object changes, so a respawned clone is read
            // instead of the old one.
            item = player.GetComponent<item_map>();
            my_score = item.score;
        }
        else
        {
            my_score = item.score;
        }
        //afficher le score du personnage
        text.text = "SCORE : " + my_score;
	}
}
