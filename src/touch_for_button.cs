/*
 * Fills menu labels and icons with saved progress for the level whose name is stored under the
 * "nameOfLevel" preference. Each public method updates the Text or Image component on its own
 * GameObject from PlayerPrefs keys built by joining that level name with a fixed prefix or suffix.
 * Labels switch on the "language" preference between French, English and a Chinese fallback.
 */
using UnityEngine;
using UnityEngine.UI;

public class touch_for_button : MonoBehaviour {


	/// <summary>
	/// Shows the second space-separated word of the level name, e.g. "lvl 3" gives "level 3". The
	/// font shrinks on every call, by 20 for Chinese and by 10 for French.
	/// </summary>
	public void print_lvl () 
	{
		string nameOfLevel = PlayerPrefs.GetString ("nameOfLevel");
		string[] str2 = System.Text.RegularExpressions.Regex.Split (nameOfLevel, " ");
		GetComponent<Text> ().text = (PlayerPrefs.GetString ("language") == "français") ? "niveau " + str2 [1] :((PlayerPrefs.GetString ("language") == "english") ? "level " + str2 [1] :"水平 "+ str2 [1] );
		if (PlayerPrefs.GetString ("language") == "chinese")
			GetComponent<Text> ().fontSize = GetComponent<Text> ().fontSize - 20;

		if (PlayerPrefs.GetString ("language") == "français")
			GetComponent<Text> ().fontSize = GetComponent<Text> ().fontSize - 10;
	}

	/// <summary>
	/// The collected count is the number of ':' separators in the stored string, e.g. "a:b:c:"
	/// gives 3, which is shown as "3/5" if the total is 5. A total of 0 shows "0", and a missing
	/// total key shows "?".
	/// </summary>
	public void martache_print ()
	{
		string Level_name = PlayerPrefs.GetString ("nameOfLevel");
		int i = 0, nb_martaches = 0, nb_martaches_in_lvl = 0;
		string martaches = PlayerPrefs.GetString (Level_name+"martache:");
		for (int j = 0; j < martaches.Length; j++) {
			if (martaches [j] == ':') {
				i++;
			}
		}

		if (PlayerPrefs.HasKey (Level_name + "nb_maillet")) {
			nb_martaches_in_lvl = PlayerPrefs.GetInt (Level_name+"nb_maillet");
			if (nb_martaches_in_lvl == 0) {
				GetComponent<Text> ().text = "0";
			} else {
				GetComponent<Text> ().text = (i) + "/" + nb_martaches_in_lvl;
			}
		} else {
			nb_martaches_in_lvl = 0;
			GetComponent<Text> ().text = "?";
		}
	}

	public void time_record ()
	{
		GetComponent<Text> ().text = "TIME RECORD: ";
	}

	/// <summary>
	/// Each part below 10 gets a leading "0", and the floats are truncated, e.g. 1 minute, 5.7 and
	/// 42 show as "01:05:42". When all three are zero the label is emptied.
	/// </summary>
	public void best_time()
	{
		string nameOfLevel = PlayerPrefs.GetString ("nameOfLevel");

		float centieme = 0.0f;
		float millieme = 0.0f;
		int minute = 0; 


		string minute_fix = null;
		string centieme_fix = null;
		string millieme_fix = null;

		centieme = PlayerPrefs.GetFloat (nameOfLevel + "Recordcentieme");

		millieme = PlayerPrefs.GetFloat (nameOfLevel + "Recordmillieme");

		minute = PlayerPrefs.GetInt (nameOfLevel + "Recordminute");



		if (millieme < 10)
			millieme_fix = "0";
		else
			millieme_fix = null;
		if (centieme < 10)
			centieme_fix = "0";
		else
			centieme_fix = null;
		if (minute < 10)
			minute_fix = "0";
		else
			minute_fix = null;
		if (centieme != 0.0f || minute != 0 || millieme != 0.0f)
			GetComponent<Text> ().text = ((PlayerPrefs.GetString ("language") == "français") ? "Meilleur temps" :((PlayerPrefs.GetString ("language") == "english") ? "Best time":"最好的时间" )) +": "+ minute_fix + minute +":"+ centieme_fix + ((int)centieme) + ":" + millieme_fix +((int)millieme);
		else
			GetComponent<Text> ().text = string.Empty;

	}

	/// <summary>
	/// Same counting and display as martache_print, using the checkpoint keys.
	/// </summary>
	public void check_print()
	{
		
		string Level_name = PlayerPrefs.GetString ("nameOfLevel");
		int i = 0, nb_martaches = 0, nb_martaches_in_lvl = 0;


		string martaches = PlayerPrefs.GetString (Level_name+"checkpoint:");
		for (int j = 0; j < martaches.Length; j++) {
			if (martaches [j] == ':') {
				i++;
			}
		}

		if (PlayerPrefs.HasKey (Level_name + "nb_checkpoint")) {
			nb_martaches_in_lvl = PlayerPrefs.GetInt (Level_name+"nb_checkpoint");
			if (nb_martaches_in_lvl == 0) {
				GetComponent<Text> ().text = "0";
			} else {
				GetComponent<Text> ().text = (i) + "/" + nb_martaches_in_lvl;
			}
		} else {
			nb_martaches_in_lvl = 0;
			GetComponent<Text> ().text = "?";
		}
	}
	/// <summary>
	/// The star starts fully transparent and becomes opaque only if its key exists for this level.
	/// </summary>
	public void etoile1()
	{
		GetComponent<Image>().color= new Color (1, 1, 1, 0f);
		string Level_name = PlayerPrefs.GetString ("nameOfLevel");
		if (PlayerPrefs.HasKey ("etoile1"+Level_name))
			GetComponent<Image> ().color = new Color (1, 1, 1, 1f);
	}
	public void etoile2()
	{
		GetComponent<Image>().color= new Color (1, 1, 1, 0f);
		string Level_name = PlayerPrefs.GetString ("nameOfLevel");
		if (PlayerPrefs.HasKey ("etoile2"+Level_name))
			GetComponent<Image> ().color = new Color (1, 1, 1, 1f);
	}
	public void etoile3()
	{
		GetComponent<Image>().color= new Color (1, 1, 1, 0f);
		string Level_name = PlayerPrefs.GetString ("nameOfLevel");
		if (PlayerPrefs.HasKey ("etoile3"+Level_name))
			GetComponent<Image> ().color = new Color (1, 1, 1, 1f);
	}
	/// <summary>
	/// Shows "collected/max" only once a max_coins value has been saved; otherwise the text is
	/// emptied.
	/// </summary>
	public void coins()
	{
		GetComponent<Text> ().text = PlayerPrefs.HasKey (PlayerPrefs.GetString("nameOfLevel") + "max_coins") 
			? PlayerPrefs.GetInt (PlayerPrefs.GetString("nameOfLevel") + "coins_max_get") + "/" + PlayerPrefs.GetInt (PlayerPrefs.GetString("nameOfLevel") + "max_coins") 
			: string.Empty;
	}
	public void imgcoin()
	{
		if (!PlayerPrefs.HasKey (PlayerPrefs.GetString ("nameOfLevel") + "max_coins"))
			GetComponent<Image> ().enabled = false;
		else
			GetComponent<Image> ().enabled = true;
	}
	/// <summary>
	/// The character at index 5 of this GameObject's name is read as a digit. The icon is hidden
	/// when that digit exceeds the saved count, e.g. '3' with 2 collected is cleared.
	/// </summary>
	public void rubis()
	{
		if (int.Parse(gameObject.name[5].ToString()) > PlayerPrefs.GetInt (PlayerPrefs.GetString("nameOfLevel") + "rubis_max_get"))
			GetComponent<Image> ().color = Color.clear;
		else
			GetComponent<Image> ().color = Color.white;
	}
	/// <summary>
	/// Trophy icon: transparent unless a "coupe" key exists for this level.
	/// </summary>
	public void coupe()
	{
		GetComponent<Image> ().color = new Color (1, 1, 1, 0f);
		string Level_name = PlayerPrefs.GetString ("nameOfLevel");
		if (PlayerPrefs.HasKey ("coupe"+Level_name))
			GetComponent<Image> ().color = new Color (1, 1, 1, 1f);
	}
}
