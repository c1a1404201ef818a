using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Classe level_print permet d'afficher le nom du niveau en haut de l'ecran(gauche a droite)
/// </summary>
public class level_print : MonoBehaviour
{
    /// <summary>
    /// variable lvl contient le nom du niveau dans le jeu
    /// </summary>
    string lvl;
    /// <summary>
    /// variable lvll contient un string de tous les mots separes par un espace de la variable lvl
    /// </summary>
    string[] lvll;
    /// <summary>
    /// variable text contient UI.Text du composant text qui est l'objet cible
    /// </summary>
    Text text;
    /// <summary>
    /// variable i qui ne sert pas dans cette classe
    /// </summary>
    int i;

    /// <summary>
    /// Fonction start permet dexecuter le code suivant au demarrage de la scene
    /// </summary>
    void Start()
    {
        //on recupere le nom du niveau au moment de l'affichage de la scene
        lvl = PlayerPrefs.GetString("nameOfLevel");
        //on separe le nom du niveau dans la variable lvl en plusieurs mot separe par un espace dans lvll; exemple : niveau 1 ==> 2 mots 
        lvll = Regex.Split(lvl, " ");
        // lvll[1] is read below, so nameOfLevel must hold at least two space-separated words, e.g.
        // "niveau 3" gives "3"; a one-word name throws IndexOutOfRangeException.
        text = GetComponent<Text>();
        //on affiche le nom du niveau suivant la langue
        text.text = (PlayerPrefs.GetString("language") == "français" ? "niveau " : (PlayerPrefs.GetString("language") == "english" ? "level " : "水平 ")) + lvll[1];
        //changer la police des caractere suivant la langue
        if (PlayerPrefs.GetString("language") == "chinese")
        {
            // Start reduces the size once by language; Update then reduces it further only above
            // 139 or 149, so the size keeps dropping until it reaches those bounds.
            text.fontSize = text.fontSize - 20;
        }
        else if (PlayerPrefs.GetString("language") == "français")
        {
            text.fontSize = text.fontSize - 10;

        }
    }
    /// <summary>
    /// met a jour la langue du texte
    /// </summary>
    void Update()
    {

        //on met a jour la langue du lvel a chaque iteration
        text.text = (PlayerPrefs.GetString("language") == "français" ? "niveau " : (PlayerPrefs.GetString("language") == "english" ? "level " : "水平 ")) + lvll[1];
        //changer la police des caractere suivant la langue
        if (PlayerPrefs.GetString("language") == "chinese" && (text.fontSize > 139))
        {
            // Chinese drops 40 per frame while the size is above 139, so 180 becomes 140 and then
            // 100; the result depends on the starting size.
            text.fontSize = text.fontSize - 40;
        }
        else if (PlayerPrefs.GetString("language") == "français" && text.fontSize > 149)
        {
            // French drops 10 per frame while above 149, so 170 stops at 150.
            text.fontSize = text.fontSize - 10;   
        }
    }
}
