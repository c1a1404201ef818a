/*
 * Keeps a bulb counter and writes a coordinate pair to PlayerPrefs for a named element.
 * SaveAndLoad.memo_ampoule calls add_save with "ampoule" plus an index.
 */
using UnityEngine;
#region Desc
/// <summary>
/// @Script save_elem
/// ---------------------------------------------------------
/// @section intro
/// -------
/// Gère la sauvegarde des elements du jeu (ampoules)
/// 
/// ---------------------------------------------------------
/// @endsection
/// </summary>
#endregion
public class save_elem : MonoBehaviour {
    #region Declare

    private int nb_ampoule;
   
    #endregion    

    #region Methode

    public void setampoule()
    {        
        nb_ampoule++;      
    }

    public void reinit()
    {
        nb_ampoule = 0;
    }

    public void setampoule(int number)
    {
        nb_ampoule = number;
    }

    public int sendvariable()
    {
        return nb_ampoule;
    }

    public void add_save(string elem, float x, float y)
    {
        // Keys are the element name plus "x" or "y", e.g. "ampoule0" becomes "ampoule0x" and
        // "ampoule0y".
        PlayerPrefs.SetFloat(elem + "x", x);
        PlayerPrefs.SetFloat(elem + "y", y);
    }
    #endregion
}
