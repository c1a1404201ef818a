using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Classe timer permet d'enregistrer le temps du gameplay
/// </summary>
public class timer : MonoBehaviour
{
    /// <summary>
    /// variable centieme permet d'enregistrer les centiemes
    /// </summary>
    public float centieme;
    /// <summary>
    /// variable millieme permet d'enregistrer les milliemes
    /// </summary>
    public float millieme;
    /// <summary>
    /// minute permet d'enregistrer les minutes
    /// </summary>
    public int minute;
    /// <summary>
    /// variable player contient l'objet du personnage
    /// </summary>
    GameObject player;
    /// <summary>
    /// variable qui contient les "0" pour les minutes
    /// </summary>
    string z_minute;
    /// <summary>
    /// variable qui contient les "0" pour les milliemes
    /// </summary>
    string z_milieme;
    /// <summary>
    /// variable qui contient les "0" pour les centiemes
    /// </summary>
    string z_centi;
    /// <summary>
    /// variable qui contient le nom du niveau
    /// </summary>
    string lvl_name;
    /// <summary>
    /// variable a l'etat d'une boolean ; variable true si le chrono reprend du temps reset
    /// </summary>
    bool check;
    /// <summary>
    /// fonction execute des le demarrage de la scene
    /// </summary>
    void Start()
    {
        //on recupere le nom du niveau enregistree dans le jeu
        lvl_name = PlayerPrefs.GetString("nameOfLevel");
        //si sa valeur est a ACTIVE alors on recupere les valeur de centieme minute et minute
        if (PlayerPrefs.GetString(lvl_name + "save") == "ACTIVE")
        {
            // A saved time is restored only when the level's save key is exactly "ACTIVE";
            // otherwise the fields keep their inspector values.
            centieme = PlayerPrefs.GetFloat(lvl_name + "centieme");
            millieme = PlayerPrefs.GetFloat(lvl_name + "millieme");
            minute = PlayerPrefs.GetInt(lvl_name + "minute");
        }
        else
        {
            //sinon pour l'initialisation on met a zero tous les valeurs
            set_zero();
        }
        //on met a jour 
        set_zero();
        //on affiche les valeurs
        GetComponent<Text>().text = z_minute + minute + ":" + z_centi + centieme+":"+ z_milieme+((int)millieme);

    }
    /// <summary>
    /// fonction desactive affichage du chrono
    /// </summary>
    public void desactivation()
    {
     GetComponent<Text>().enabled = false;
    }
    /// <summary>
    /// fonction active affichage du chrono
    /// </summary>
    public void activation()
    {
        GetComponent<Text>().enabled = true;
    }
    /// <summary>
    /// fonction qui permet d'incrementer les milliemes
    /// </summary>
    public void incre_millieme()
    {
       // At 100 units per second one unit is a hundredth of a second, so 100 units roll over into
       // one centieme in set_zero, and 60 centieme make one minute.
       millieme = millieme + 100*Time.deltaTime;

    }
    /// <summary>
    /// fonction qui permet de decremente le millieme
    /// </summary>
    public void Decremillieme()
    {
        // No lower bound is applied, so enough calls make millieme negative; set_zero only handles
        // overflow.
        millieme = millieme - 100 * Time.deltaTime;
    }
    /// <summary>
    /// retourner la valeur des milliemes
    /// </summary>
    /// <returns>mililemes</returns>
    public float get_millieme()
    {
        return millieme;
    }
    /// <summary>
    /// retourner la valeur du centieme
    /// </summary>
    /// <returns>centieme</returns>
    public float get_centieme()
    {
        return centieme;
    }
    /// <summary>
    /// retourner la valeur des minutes
    /// </summary>
    /// <returns></returns>
    public int get_minute()
    {
        return minute;
    }
    /// <summary>
    /// remet a zero les valeur du chrono
    /// </summary>
    public void reset_zero()
    {
        centieme = 0;
        millieme = 0;
        minute = 0;
        set_zero();
        print_time();

    }
    /// <summary>
    /// initiaiser le la valeur de millieme avec la valeur donnee par le parametre
    /// </summary>
    /// <param name="value"></param>
    public void set_millieme(float value)
    {
        millieme = value;
    }
    /// <summary>
    /// initiaiser le la valeur du centieme avec la valeur donnee par le parametre
    /// </summary>
    /// <param name="value"></param>
    public void set_centieme(float value)
    {
        centieme = value;
    }
    /// <summary>
    /// initiaiser le la valeur de minute avec la valeur donnee par le parametre
    /// </summary>
    /// <param name="value"></param>
    public void set_minute(int value)
    {
        minute = value;
    }
    /// <summary>
    /// initiaiser le la valeur du z_centi avec la valeur donnee par le parametre
    /// </summary>
    /// <param name="value"></param>
    public void set_z_centi(string value)
    {
        z_centi = value;
    }
    /// <summary>
    ///  initiaiser le la valeur du z_milieme avec la valeur donnee par le parametre
    /// </summary>
    /// <param name="value"></param>
    public void set_z_millieme(string value)
    {
        z_milieme = value;
    }
    /// <summary>
    /// afficher en haut a gauche du principal _canvas
    /// </summary>
    public void print_time()
    {
        GetComponent<Text>().text = z_minute + minute + ":" + z_centi + centieme + ":" + z_milieme + ((int)millieme);
    }
    public void print_times()
    {
        // Same as print_time but without the millieme part, giving "mm:ss".
        GetComponent<Text>().text = z_minute + minute + ":" + z_centi + centieme ;
    }
    /// <summary>
    /// incremente la valeur du deux variables differentes en fct du temps
    /// </summary>
    public void set_zero()
    {
        //on teste si millieme depassement 100 pour executer le bloc de code
        if (millieme >= 100)
        {
            // Only one carry is done per call: if millieme reaches 250 in one step, one centieme
            // is added and 150 is kept.
            centieme++;
            millieme -= 100;
        }
        //on teste si centieme depassement 60 pour executer le bloc de code
        if (centieme >= 60)
        {
            minute++;
            centieme = 0;
        }
        //affecter a z_centi un string tant que reset 
        if(check == false)
        {
        // Once reset() sets check, the padding strings are never updated again, so the displayed
        // leading zeros stay as they were at that moment.
        if (millieme < 10)
        {
            z_milieme = "0";
        }
        else
        {
            // A null string adds nothing in concatenation, so values of 10 and above print without
            // a leading zero.
            z_milieme = null;
        }

        if (centieme < 10)
        {
            z_centi = "0";
        }
        else
        {
            z_centi = null;
        }
        if (minute < 10)
        {
            z_minute = "0";
        }
        else
        {
            z_minute = null;
        }
        }

    }
    /// <summary>
    /// permet de reinitialiser les valeurs des variables principaux
    /// </summary>
    /// <param name="sec">qu'elle valeurs des centieme rentrer</param>
    /// <param name="min">qu'elle valeurs des minute rentrer</param>
    public void reset(int sec,int min)
    {
        millieme = 0;
        centieme = sec;
        minute = min;
        // check is never set back to false in this class, so padding stays frozen after any reset
        // call.
        check = true;
    }
}
