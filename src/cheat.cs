/*
 * Button handlers that rewrite saved PlayerPrefs. click unlocks every power and sends progress
 * back to level 1, and full_reset shows a localized confirmation popup. reset_all wipes all saved
 * data except the jump count and language, then reloads the level instance scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cheat : MonoBehaviour {


    public void click()
    {
        print("click");
        PlayerPrefs.SetString("begans", "active");
        PlayerPrefs.SetInt ("swapeDown", 1);
        PlayerPrefs.SetInt ("divingSuit", 1);
        PlayerPrefs.SetInt ("lifeline", 1);
        PlayerPrefs.SetInt ("waterWheel", 1);
        PlayerPrefs.SetInt ("subMarin", 1);
        PlayerPrefs.SetInt ("parachute", 1);
        PlayerPrefs.SetInt ("doubleJump", 1);
        PlayerPrefs.SetInt ("submarinStatus", 1);
        PlayerPrefs.SetInt ("jetPack", 1);
        // Built from the current level name before the next lines replace it with level 1, so the
        // save flag cleared is the one of the level being left.
        PlayerPrefs.SetString(PlayerPrefs.GetString("nameOfLevel")+"save", "DESACTIVE");
        PlayerPrefs.SetString("isLastLevel", "DESACTIVE");
		PlayerPrefs.SetString("countLvl", "void");
        PlayerPrefs.SetString("nameOfLevel", "level 1");
        PlayerPrefs.SetString("isDoorOpen", "FALSE");
		PlayerPrefs.SetString("key", "FALSE");
    }

    public void full_reset()
    {
        PopupHandler popup = GameObject.Find("PopupPanel").GetComponent<PopupHandler>();
        List<PopupHandler.PopupElem> toAdd = new List<PopupHandler.PopupElem>();
        // Picks the English or French message by the saved language, and the third text for any
        // other value.
        toAdd.Add(popup.create_text(
        PlayerPrefs.GetString("language") == "english" ? "are you sure ? \nyou will loose all your progression !" : PlayerPrefs.GetString("language") == "français" ? "etes vous sur ? \nVous perdrez toute votre progression !" : "你确定？\n你会失去一切", 48, new Vector3(0, 0, 0)));
        popup.popupCall(toAdd, 700, 300, 1, () =>
        {
            reset_all();
            return ;
        });
    }

    public void reset_all()
    {
		int nb_jump;
		string laguage;

		// nb_jump and language are read before DeleteAll and written back after it so they
		// survive; every other key is gone and the counters below restart at zero.
		nb_jump = PlayerPrefs.GetInt("nb_jump");
		laguage = PlayerPrefs.GetString("language");
        PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("nb_jump", nb_jump);
		PlayerPrefs.SetString("language", laguage);
        PlayerPrefs.SetInt("nb_retry", 0);
        PlayerPrefs.SetInt("installed", 1);
		PlayerPrefs.SetInt("All_etoile", 0);
		PlayerPrefs.SetInt("All_rubis", 0);
		PlayerPrefs.SetInt("All_coins", 0);
		PlayerPrefs.SetInt("All_coupe", 0);
		PlayerPrefs.SetInt("All_checkpoint", 0);
		PlayerPrefs.DeleteKey("elementFirst");
		// Resets the time scale so the reloaded scene runs even if the game was paused.
		Time.timeScale = 1;
        SceneManager.LoadScene("scene/instance_lvl");
    }

    public void desa_click()
    {
    }
}
