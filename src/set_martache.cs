using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// classe permet d'afficher dans le gameplay le nombre de martache dont on au besoin pour le personnage
/// </summary>
public class set_martache : MonoBehaviour
{
    int nb;
    /// <summary>
    /// fonction qui permet d'executer le code suivant au lancement de la scene
    /// </summary>
    public void Start()
    {
        //on remet cette valaeur a 1 si on rentre dans le niveau via le menu select level pour ne pas la perdre
        PlayerPrefs.SetInt("goldMartache", 1);
        // goldMartache is set just before the HasKey test below, so that test is always false and
        // the "∞" branch is always taken.
        PlayerPrefs.SetInt("compass", 1);
        //tester si la variable du nombre de martache n'a pas ete initialisee 
        if (!PlayerPrefs.HasKey("goldMartache"))
        {
            //tester si la variable nb de martache n'ayant pas ete initialiser qui est differante de zero permet d'enregistrer la valeur dans la variable nb
            if (!PlayerPrefs.HasKey("nb_martache"))
            {
                // The default is written only when nb_martache has never been saved, so a stored
                // count is kept.
                PlayerPrefs.SetInt("nb_martache", 66666);
            }
            //enregistree la valeur du nombre de martache dans l'objet cible
            nb = PlayerPrefs.GetInt("nb_martache");
            GetComponent<Text>().text = "x" + nb.ToString();
            
        }
        //si la variable est initialisee l'avatar peut utiliser ces martaches sans limite
        else
        {
            GetComponent<Text>().text = "∞";
        }
    }
}
