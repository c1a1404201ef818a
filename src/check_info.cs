using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using System.Globalization;

/// <summary>
/// Checkpoint that starts locked and is unlocked by an ad; its saved position persists in
/// PlayerPrefs per level.
/// </summary>
public class check_info : MonoBehaviour
{

    public GameObject cadenas;
    public GameObject on;
    private string lvl_checkpoint;
    private string []all_checkpoint;
    private string []pos_check;
    public GameObject time;
    public bool buy;
    public GameObject choc;
    public bool martached;

    private void Awake()
    {
        // Shifts every checkpoint right by 0.1 before any Start runs, so positions compared
        // against the save already include the shift.
        transform.position += new Vector3(.1f,0,0);
    }

     // Start is called before the first frame update
    void Start()
    {
       cadenas.GetComponent<SpriteRenderer>().enabled=true;
       on.GetComponent<SpriteRenderer>().enabled=false;
       check_activ();       
    }  
    

    //met le son de validation de checkpoint
    public void ding(){
        GameObject.Find("music").GetComponent<music>().ding_cp();
    }

    //change charge du paticule effet
    public void active_choc(float number){
        choc.GetComponent<particule_scale>().recals(number);
    }

    //chcker compte a rebouts
    public void active_with_pub(){
       buy=true;
       cadenas.GetComponent<SpriteRenderer>().enabled=false;
       on.GetComponent<SpriteRenderer>().enabled=true;
       time.GetComponent<Text>().enabled=true;
    }

    public bool send_bool(){
        return time.GetComponent<pub_active>().getactive();
    }

    //fonction when you die
    public void desactive_with_pub(){
        buy=false;        
       GetComponent<SpriteRenderer>().enabled=true;
       cadenas.GetComponent<SpriteRenderer>().enabled=true;
       on.GetComponent<SpriteRenderer>().enabled=false;
       time.GetComponent<Text>().enabled=false;
       time.GetComponent<pub_active>().set_active(false);
    }

    /// <summary>
    /// Marks as unlocked every checkpoint whose x and y, as strings, match an "x,y" entry in the
    /// level's ":"-separated save string.
    /// </summary>
    private void check_activ(){
        GameObject [] all_checks_element=GameObject.FindGameObjectsWithTag("check");
        string all_check_in_save;
        string[]vector_in_list;

        foreach(GameObject element in all_checks_element){
            //je cherche tous les checkpoint dans la save
            all_check_in_save=PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel")+"checkpoint:");
            //je met chaque vecteur da,s une case du tab
            vector_in_list=Regex.Split(all_check_in_save,":");

            foreach(string vector in vector_in_list){
                 //je met chaque musgtipule dans une case diuvisé par le virgule
                string[]for_vec=Regex.Split(vector,",");
                // Skips empty or malformed entries, such as the empty piece left by a trailing
                // ":".
                if(for_vec.Length>1){
                //je verifie si le checkpoint match avec la save
                    if(element.transform.position.x.ToString(CultureInfo.InvariantCulture)==for_vec[0] && element.transform.position.y.ToString(CultureInfo.InvariantCulture)==for_vec[1]){
                        element.GetComponent<check_info>().buy=true;
                        element.GetComponent<check_info>().martached=true;
                        element.GetComponent<SpriteRenderer>().enabled=false;
                        //anime ce checkpoint
                        element.GetComponent<check_info>().cadenas.GetComponent<SpriteRenderer>().enabled=false;
                        element.GetComponent<check_info>().on.GetComponent<SpriteRenderer>().enabled=true;
                    }
                }
            }
        }
    }
}
