using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Classe permet d'afficher le tutoriel lors du premier tour dans le jeu
/// </summary>
public class aff_tuto : MonoBehaviour
{
    /// <summary>
    /// varibale contient l'objet du premier tuto
    /// </summary>
    public GameObject first;
    /// <summary>
    /// variable qui contient l'objet du deuxieme tuto
    /// </summary>
    public GameObject second;
    /// <summary>
    /// variable qui contient l'objet du troisieme tuto
    /// </summary>
    public GameObject three;
    /// <summary>
    /// variable qui contient l'objet du quatrieme tuto
    /// </summary>
    public GameObject four;
    /// <summary>
    /// variable qui contient l'objet bouton next
    /// </summary>
    public GameObject next;
    /// <summary>
    /// variable qui contient l'objet bouton ending
    /// </summary>
    public GameObject ending;
    /// <summary>
    /// variable qui contient le script ipt du canvas
    /// </summary>
    public input ipt;
    /// <summary>
    /// variable qui contient l'objet camera permet de deactivee du mouvement lors du tutoriel
    /// </summary>
    GameObject cam;
    /// <summary>
    /// fonction qui permet de remettre le temps du jeu a la normale
    /// </summary>
    void OnDestroy()
    {
        // Start sets timeScale to 0 while a tutorial shows; restoring it here keeps the game from
        // staying frozen once this canvas is destroyed.
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// fonction qui permet d'executer le code suivant au demarrage de la scene
    /// </summary>
    void Start()
    {
        //tester si la variable peux executer le bloc de code suivant
        if (gameObject.name == "begin_canvas_new" &&  Time.timeScale == 1.0f && !PlayerPrefs.HasKey("elementFirst"))
        {
            //activation de l'objet principal du tutoriel
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            //mettre en pause le jeu courant
            Time.timeScale = 0.0f;
        }
        //versifies si il ne sagit pas du tutoriel de debut donc le tutoriel de fin
        if (gameObject.name != "begin_canvas_new")
        {
            //mettre enpause la camera 
            GameObject.Find("Main Camera").GetComponent<camera>().is_paused = true;
            //mettre en pause le terrain
            Time.timeScale = 0.0f;
        }
        //versifier si un tutoriel est ouvert et si le canvas exist
        if (Time.timeScale == 0.0f && GameObject.Find("Canvas") && GameObject.Find("Canvas").GetComponent<Canvas>())
        {
            //deactiver le canvas principal
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
        }
    }
    /// <summary>
    /// activer le canvas principale
    /// </summary>
    public void active_canvas()
    {
        // This reverses the disabling in Start; Find throws NullReferenceException if no object
        // named "Canvas" exists.
        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
    }
    /// <summary>
    /// fonction qui permet de supprime les objets du tutorial suivant leurs valeurs tant qu'il en reste la fonction supprime un objet a la fois
    /// </summary>
    public void sup_two()
    {
        // Each call hides only the first still-active page, so one button press moves forward one
        // page.
        if (first.activeSelf)
        {
            first.SetActive(false);
            next.GetComponent<Image>().enabled = false;
        }
        else if (second.activeSelf)
        {
            second.SetActive(false);
            ending.GetComponent<Image>().enabled = false;
        }
}
    /// <summary>
    /// fonction qui permet de supprime les objets du tutorial suivant leurs valeurs tant qu'il en reste la fonction supprime un objet a la fois
    /// </summary>

    public void sup_three()
    {
        // The flag is written on the first press, so the start tutorial is not shown again even if
        // it is left before the last page.
        PlayerPrefs.SetString("elementFirst", "check");
        if (first.activeSelf)
        {
            first.SetActive(false);

        }
        else if (second.activeSelf)
        {
            second.SetActive(false);
            next.GetComponent<Image>().enabled = false;
        }
        else if (three && three.activeSelf)
        {
            // three is tested for null first because it may be left unassigned; first, second and
            // next are used without that test.
            three.SetActive(false); ;
            ending.GetComponent<Image>().enabled = false;
        }


    }
    /// <summary>
    /// fonction qui permet de supprime les objets du tutorial suivant leurs valeurs tant qu'il en reste la fonction supprime un objet a la fois
    /// </summary>
    public void sup_four()
    {
        if (first.activeSelf)
        {
            first.SetActive(false);

        }
        else if (second.activeSelf)
        {
            second.SetActive(false);
        }
        else if (three && three.activeSelf)
        {
            three.SetActive(false);
            next.GetComponent<Image>().enabled = false;
        }
        else if (four.activeSelf)
        {
            // four is read without a null test, so it must be assigned whenever sup_four can reach
            // this branch.
            four.SetActive(false);
            ending.GetComponent<Image>().enabled = false;
        }

    }


}
