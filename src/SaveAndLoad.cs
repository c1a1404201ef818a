/*
 * Saves and clears one level's progress in PlayerPrefs, mostly under keys prefixed with the level
 * name stored in "nameOfLevel", plus some keys that every level shares. Start finds the player and
 * builds the key prefixes. Saves then reads the player's item_map, pouvoir and update_info
 * components and the camera's frezze_move key count, writes them out, stores the lit bulbs through
 * save_elem, and marks the level save "ACTIVE". delect_all marks it "DESACTIVE" and removes or
 * resets those keys. active_ampoule turns bulbs back on by matching their stored coordinates, and
 * memo_anim_stop must run before my_anim_pause, since only it fills the anim array.
 */
using UnityEngine;
#region Desc
/// <summary>
/// @Script SaveAndLoad
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gestion de la sauvergarde, fonctionnement avec les playerPrefs
/// 
/// -------
/// @endsection
/// </summary>
#endregion
public class SaveAndLoad : MonoBehaviour {
    #region Declare
    public bool saveIsActive;
    private GameObject player;
    /// <summary>
    /// Set by Saves to the object named "porte starter(Clone)"; memo_ampoule reads its porte_began
    /// component, so memo_ampoule depends on Saves having run first.
    /// </summary>
    private GameObject send;
    public bool porte_open, cle_activ;
    private string lvl_piece; //sauvegarde de la position de piece
    private string lvl_coins;//sauvegarde de la position des coins
    /// <summary>
    /// Shared index for memo_ampoule's loop; it is reset to zero at the end, so each save numbers
    /// bulbs again from ampoule0.
    /// </summary>
    private int nb = 0; //nb de d'ampoule pour la sauvegarde
    private string lvl_name;
    /// <summary>
    /// Filled only by memo_anim_stop; my_anim_pause walks this snapshot rather than searching the
    /// scene again.
    /// </summary>
    private GameObject[] anim;
    #endregion

    #region Method
    void Start () {

        if (player == null)
        {
            player = GameObject.Find("poule(Clone)");
        }

        // Key prefixes built from the level name, e.g. level "L1" gives "L1piece:" and "L1coins:".
        lvl_piece = PlayerPrefs.GetString("nameOfLevel") + "piece:";
        lvl_name = PlayerPrefs.GetString("nameOfLevel");
        lvl_coins = PlayerPrefs.GetString("nameOfLevel") + "coins:";
        // Only the exact string "FALSE" leaves the door closed; any other stored value, or an
        // absent key, counts as open.
        if (PlayerPrefs.GetString("isDoorOpen") == "FALSE")
        {
            porte_open = false;
        }
        else
        {
            porte_open = true;
        }

        // Restores submarine mode when this level's "water" int is 1.
        if (PlayerPrefs.GetInt(lvl_name + "water") == 1)
        {
            player.GetComponent<update_info>().sous_marin = true;
        }
    }

    public void memo_anim_stop()
    {
        // Snapshots every object tagged "anim_pause" so that a later my_anim_pause call can switch
        // them all together.
        anim = GameObject.FindGameObjectsWithTag("anim_pause");
    }

    public void my_anim_pause(bool enabled)
    {
        // Passing false freezes both kinds of animation component wherever one is present, and
        // passing true restarts them; objects with neither are skipped.
        for (int nb = 0; nb < anim.Length; nb++)
        {
            if (anim[nb].GetComponent<Animator>())
            {
                anim[nb].GetComponent<Animator>().enabled = enabled;
            }

            if (anim[nb].GetComponent<Animation>())
            {
                anim[nb].GetComponent<Animation>().enabled = enabled;
            }
        }
    }

    /**
        Sauvegarde les pouvoir  
    */
    void save_power()
    {
        // Each power only ever writes 1 here; a false flag leaves an earlier 1 in place, so a
        // power stays saved once gained.
        if (player.GetComponent<pouvoir>().swape_bas)
        {
            PlayerPrefs.SetInt("swapeDown", 1);
        }

        if (player.GetComponent<pouvoir>().bouee)
        {
            PlayerPrefs.SetInt("lifeline", 1);
        }

        if (player.GetComponent<pouvoir>().roue_palmer)
        {
            PlayerPrefs.SetInt("waterWheel", 1);
        }

        if (player.GetComponent<pouvoir>().scaphandre)
        {
            PlayerPrefs.SetInt("divingSuit", 1);
        }

        if (player.GetComponent<pouvoir>().parachute)
        {
            PlayerPrefs.SetInt("parachute", 1);
        }

        if (player.GetComponent<pouvoir>().saut_boster)
        {
            PlayerPrefs.SetInt("doubleJump", 1);
        }

        if (player.GetComponent<pouvoir>().sous_marin)
        {
            PlayerPrefs.SetInt("subMarin", 1);
        }

        if (player.GetComponent<pouvoir>().jet_pack)
        {
            PlayerPrefs.SetInt("jetPack", 1);
        }
    }    

    void saveStatus()
    {
        // Writes only 1; delect_all is what sets "submarinStatus" back to 0.
        if (player.GetComponent<update_info>().sous_marin)
        {
            PlayerPrefs.SetInt("submarinStatus", 1);
        }
    }

    /**
        Sauvegarde les positions des monstres
    */
    void monster()
    {   
        // Builds the key from "nameOfLevel" read again at call time, not from the cached lvl_name.
        PlayerPrefs.SetString(PlayerPrefs.GetString("nameOfLevel") + "monster:", player.gameObject.GetComponent<item_map>().pos_monster);
    }

    /**
        Verifie l'etat des elements du level et sauvegard dans un playerPrefs 
    */
    public void Saves()
    {
        if (player == null)
        {
            player = GameObject.Find("poule(Clone)");
        }

        // Nothing is written while update_info.began is set.
        if (player.GetComponent<update_info>().began) { return; }

        // Must be looked up before memo_ampoule runs further down.
        send = GameObject.Find("porte starter(Clone)");
        // "key" has no level prefix, so it is shared by every level.
        if (player.GetComponent<item_map>().keys)
        {
            PlayerPrefs.SetString("key", "TRUE");
        }
        else
        {
            PlayerPrefs.SetString("key", "FALSE");
        }

        if (player.GetComponent<item_map>().engrenages)
        {
            // The "levis" state is stored per level, as "ACTIVE" or "FALSE".
            PlayerPrefs.SetString(lvl_name + "levis", "ACTIVE");
        }
        else
        {
            PlayerPrefs.SetString(lvl_name + "levis", "FALSE");
        }

        save_power();
        saveStatus();
        PlayerPrefs.SetString(lvl_piece, player.gameObject.GetComponent<item_map>().pos_piece);
        PlayerPrefs.SetString(lvl_coins, player.gameObject.GetComponent<item_map>().pos_coins);
        // When pos_flymouse is null, the key is not touched, so any string saved earlier stays.
        // death_enemis builds this string by appending the origins of killed enemies.
        if (player.gameObject.GetComponent<item_map>().pos_flymouse != null)
        {
            PlayerPrefs.SetString(lvl_name + "flymouse:", player.gameObject.GetComponent<item_map>().pos_flymouse);
        }
        monster();
        PlayerPrefs.SetString("isLastLevel", "ACTIVE");

        if (porte_open)
        {
            PlayerPrefs.SetString("isDoorOpen", "TRUE");
        }
        else
        {
            PlayerPrefs.SetString("isDoorOpen", "FALSE");
        }
        // Stores the key count kept by frezze_move on "Main Camera".
        PlayerPrefs.SetInt("one key", GameObject.Find("Main Camera").GetComponent<frezze_move>().one_key);
        PlayerPrefs.SetInt(lvl_name + "nb_piece:", player.gameObject.GetComponent<item_map>().piece);
        PlayerPrefs.SetInt(lvl_name + "nb_coins:", player.gameObject.GetComponent<item_map>().coins);
        PlayerPrefs.SetInt(lvl_name + "score:", player.gameObject.GetComponent<item_map>().score);
        // Bulbs are stored before etat_save marks the level "ACTIVE", the flag that load_or_delect
        // checks.
        memo_ampoule();
        etat_save("ACTIVE");

        
        
        if (player.GetComponent<update_info>().began) { return; }

        if (player.GetComponent<update_info>().sous_marin)
        {
            // "Water" has no level prefix and mirrors the current submarine state as 1 or 0.
            PlayerPrefs.SetInt("Water", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Water", 0);
        }
        
    }

    public void DesactivSolLum()
    {
        // Sets every light tagged "lumiere" to sortingOrder -1.
        GameObject[] tab = GameObject.FindGameObjectsWithTag("lumiere");

        if(tab == null) { return; }

        for (int nb = 0; nb < tab.Length; nb++)
        {
            tab[nb].GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
    }
    /**
        Permet de supprimer les playerPrefs 
    */
    public void delect_all() {
       
        // Marks the save inactive first, then removes bulb keys, dims the lights and bulbs, and
        // removes the player position before resetting the remaining keys and flags.
        etat_save("DESACTIVE");
        delect_ampoule();
        DesactivSolLum();
        desactiv_ampoule();
        remove_pos_player();
        PlayerPrefs.SetInt("one key", 0);
        PlayerPrefs.SetInt("submarinStatus", 0);
        PlayerPrefs.DeleteKey(lvl_piece);
        PlayerPrefs.SetString("key", "FALSE");
        PlayerPrefs.DeleteKey(lvl_name + "nb_piece:");
        // Reads the level name again from PlayerPrefs instead of using lvl_name.
        PlayerPrefs.SetInt(PlayerPrefs.GetString("nameOfLevel") + "nb_ampoule", 0);
        PlayerPrefs.DeleteKey(lvl_name + "monster:");
        PlayerPrefs.DeleteKey(lvl_name + "score:");
        PlayerPrefs.DeleteKey(lvl_name + "levis");
        PlayerPrefs.SetString("isDoorOpen", "FALSE");

        // Resets a "levis" key with no level prefix, separate from the per-level one written by
        // Saves.
        PlayerPrefs.SetString("levis", "FALSE");
        PlayerPrefs.SetInt("Water", 0);
        porte_open = false;

    }
    /**
       Ajoute les ampoules a la sauvegarde 
    */
    public void memo_ampoule()
    {
        // Lazily fills porte_began's bulb list with every object tagged "ampoule" if it is still
        // empty.
        if (send.GetComponent<porte_began>().all_ampoule.Length == 0)
        {
            send.GetComponent<porte_began>().all_ampoule = GameObject.FindGameObjectsWithTag("ampoule");
        }
        
        foreach (GameObject ampoule in send.GetComponent<porte_began>().all_ampoule)
        {            
            // sortingOrder 2 marks a lit bulb (active_ampoule sets 2, desactiv_ampoule sets -1).
            // For example, three lit bulbs give the keys ampoule0x/y through ampoule2x/y and
            // nb_ampoule = 3. These keys have no level prefix.
            if (ampoule.GetComponent<SpriteRenderer>().sortingOrder == 2)
            {
                GetComponent<save_elem>().add_save("ampoule" + nb, ampoule.transform.position.x, ampoule.transform.position.y);
                nb++;               
            }
        }

        PlayerPrefs.SetInt(lvl_name + "nb_ampoule", nb);
        nb = 0;
    }

    /**
        Active un élément sauvegardé dans la sauvegarde  
        param tab d'ampoule
    */
    public void active_ampoule(GameObject[] all_ampoule)
    {
        // Stops at the first index with no "y" key, so indices must run without gaps from 0, as
        // memo_ampoule writes them. Each stored point turns on the first bulb whose x and y equal
        // it exactly as floats.
        for (int nb = 0; PlayerPrefs.HasKey("ampoule" + nb + "y"); nb++) { 
            foreach (GameObject ampoule in all_ampoule)
            {
                if (PlayerPrefs.GetFloat("ampoule" + nb + "x") == ampoule.transform.position.x)
                {
                    if (PlayerPrefs.GetFloat("ampoule" + nb + "y") == ampoule.transform.position.y)
                    {
                        // Tells the parent's active_new_visu the bulb is on, then sets
                        // sortingOrder 2 so the next save counts it as lit.
                        ampoule.transform.parent.GetComponent<active_new_visu>().my_child_is_on();
                        ampoule.GetComponent<SpriteRenderer>().sortingOrder = 2;
                        break;
                    }
                }
            }      
        }
    }

    public void desactiv_ampoule()
    { 
        // Turns every tagged bulb off, both on its parent visual and through sortingOrder -1.
        GameObject[] all_ampoule = GameObject.FindGameObjectsWithTag("ampoule");
        foreach (GameObject ampoule in all_ampoule)
        {
            ampoule.transform.parent.GetComponent<active_new_visu>().my_child_is_off();
            ampoule.GetComponent<SpriteRenderer>().sortingOrder = -1;            
        }
    }

    /**
        Supprime la variable d'ampoule dans les saves
    */
    public void delect_ampoule()
    {
        // Deletes pairs from index 0 up to the first missing "y" key; pairs after a gap remain.
        for (int nb = 0; PlayerPrefs.HasKey("ampoule" + nb + "y"); nb++)
        {
            PlayerPrefs.DeleteKey("ampoule" + nb + "y");
            PlayerPrefs.DeleteKey("ampoule" + nb + "x");
        }
    }

    /**
        Active le niveau est met a jour la sauvegarde
    */
    public void etat_save(string info) {
        // Writes the level's save flag; Saves passes "ACTIVE" and delect_all passes "DESACTIVE".
        PlayerPrefs.SetString(lvl_name + "save", info);
    }

    /**
    Return la sauvegarde d'un niveau
    */
    public bool load_or_delect() {

        // Only the exact string "ACTIVE" counts as an existing save.
        if(PlayerPrefs.GetString(lvl_name + "save") == "ACTIVE")
        {
            return true;
        }
        return false;
    }

    public void pos_player()
    {
        if (player == null)
        {
            player = GameObject.Find("poule(Clone)");
        }
        // Position is stored per level as two floats, which remove_pos_player deletes.
        PlayerPrefs.SetFloat(lvl_name + "player_x", player.transform.position.x);
        PlayerPrefs.SetFloat(lvl_name + "player_y", player.transform.position.y);
    }

    public void remove_pos_player()
    {
        PlayerPrefs.DeleteKey(lvl_name + "player_x");
        PlayerPrefs.DeleteKey(lvl_name + "player_y");
    }
    #endregion
}
