using UnityEngine;

/// <summary>
/// Classe qui tient compte d'attribuer la camera aux limites des  murs qui contiennent l'avatar 
/// </summary>
public class add_limit : MonoBehaviour
{
    /// <summary>
    /// variable avec l'objet du personnage
    /// </summary>
    GameObject player;
    /// <summary>
    /// variable avec l'objet de la camera
    /// </summary>
    GameObject cam;
    /// <summary>
    /// variable contenant la valeur du limite d'axe des y
    /// </summary>
    public Vector2 marging;
    /// <summary>
    /// variable qui contient des valeurs utilisees pour l'agrandissement des mubrs causees par la camera
    /// </summary>
    public Vector2 smoothing;
    /// <summary>
    /// valeurs maximums de l'axe des x et y pour le mur de droite et du mur du bas
    /// </summary>
    Vector3 _min;
    /// <summary>
    /// valeurs maximums de l'axe des x et y pour le mur de gauche et du mur du haut
    /// </summary>
    Vector3 _max;
    /// <summary>
    /// variable avec une boolean si true on reinitialise les valeurs des limites de l'ecran au moment de l'affichage sinon on les laisse comme cela, changeant a chaque fois que l'avatar avance un peu sur le terrrain
    /// </summary>
    bool checkeds;
    /// <summary>
    /// indique si la camera suit le personnage sur l'axe des y
    /// </summary>
    public bool IsFollowing { get; set; }
    /// <summary>
    /// fonction qui permet d'executer son bloc de code au demarrage de la scene avant la fonction update
    /// </summary>
    void Awake()
    {
        //recuperer l'objet du personnage pour plus tard appeler le bon script
        player = GameObject.Find("poule(Clone)");
        // The "camera" component read below is looked up on this object, separate from the Unity
        // Camera used for the clamp.
        cam = GameObject.Find("Main Camera");
       
    }
    /// <summary>
    /// fonction qui permet d'executer le code suivant au demarrage de la scene juste apres la fonction awake
    /// </summary>
    void Start()
    {
        // Bounds are read in Start, after every Awake has run, so the camera script's min and max
        // values are available.
        checkeds = true;
        //recuperer les limites de la camera
        _min = new Vector3(cam.GetComponent<camera>().min_x, cam.GetComponent<camera>().min_y,0);
        _max = new Vector3(cam.GetComponent<camera>().max_x, cam.GetComponent<camera>().max_y,0);

    }
    /// <summary>
    /// fonction qui permet d'initialiser les valeurs des variables
    /// </summary>
    public void initCameraBounding()
    {
        player = GameObject.Find("poule(Clone)");
        IsFollowing = true;
        print("height : " + Screen.height);
        print("wight : " + Screen.width);
    }
    /// <summary>
    /// fonction qui permet de s'executer a chaque iteration de la fonction
    /// </summary>
    public void Update()
    {
        //on verifie si la variable evaluee a true est true donc ok
        if (!checkeds)
        {
            // checkeds is set true here and in Start, and nothing in this class sets it false, so
            // this block runs only if other code clears it.
            checkeds = true;//on inverse la valeur
            _min = new Vector3(cam.GetComponent<camera>().min_x, cam.GetComponent<camera>().min_y, 0);
            _max = new Vector3(cam.GetComponent<camera>().max_x, cam.GetComponent<camera>().max_y, 0);

        }
        //tester si la variable player ne pas contient d'objet
        if (player == null)
        {
            //on recupere a chaque fois l'objet du personnage
            player = GameObject.Find("poule(Clone)");
        }
        //si le personnage n'a pas ete recupere on arrete la fonction de camera
        if (player == null)
        {
            return;
        }
        //tester si l'avatar est pause pour executer le bloc de code suivant
        if (player.GetComponent<update_info>().paused)
        {
            return;

        }
        //variable qui contient le x et le y de l'avatar
        float x = player.transform.position.x;
        // y starts from this object's own height, so vertical movement follows the player only
        // through the Lerp below.
        float y = transform.position.y;
        //tester si is following contient une valeur true boolean pour recalculer les y du personnages pour eviter d'avoir les murs verticaux en face
        if (IsFollowing)
        {
            // Within the margin the camera keeps its height; only a larger gap starts the
            // smoothing toward the player.
            if (Mathf.Abs(y - player.transform.position.y) > marging.y)
            {
                //met a jour les valeurs du y par rapport aux avatars 
                y = Mathf.Lerp(y, player.transform.position.y, smoothing.y * Time.deltaTime);
            }
        }
        //tester avanat de reevaluee les valeur suivant le x et le y min et max l'ecran
         float xx = cam.GetComponent<Camera>().fieldOfView * ((float)Screen.width / (float)Screen.height);
        // The half-width margin is fieldOfView times the aspect: FOV 30 on a 1920x1080 screen
        // gives 30 * 1.78 ≈ 53 units. If min + margin exceeds max - margin, Mathf.Clamp returns
        // the min bound.
        x = Mathf.Clamp(x, _min.x + xx, _max.x - xx);
        y = Mathf.Clamp(y, _min.y + cam.GetComponent<Camera>().fieldOfView, _max.y - cam.GetComponent<Camera>().fieldOfView);
        //on modifie la position de la camera suivant le x et le y de mettre a jour les deux objets en mettant le Z a -115 pour preserve la vision de la camera
        transform.position = new Vector3(x, y, -115);
      
    }

}
