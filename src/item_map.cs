/*
 * Holds per-level collectible state loaded from PlayerPrefs under keys prefixed by the level name.
 * Start removes objects whose saved positions mark them as collected, counting their coin value
 * into coins and max_piece. It then either reads the stored total coin value or, when none is
 * stored, computes it from the scene after a short wait. Bulb and maillet counters have small
 * getters and setters for other components.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

public class item_map : MonoBehaviour {

	public bool keys;
	public bool locked = true;
	public int piece;
	public int coins;
	private int ampoule_on;
	private int maillet;
	public int score;
	public string pos_maillet;
	public string pos_piece;
	public string pos_coins;
	public string pos_checkpoint;
	public string pos_monster;
	public string pos_flymouse;
	public GameObject memo;
	private string[] nb_elem;
	private string[] nb_memo;
	private GameObject[] elems;
	public bool engrenages;
	private string lvl_name;

	public int max_piece;

	/// <summary>
	/// Only "1" and "-1" change the count, and it never goes below 0.
	/// </summary>
	public void set_maillet(string info){
		if (info == "1") {
			maillet++;
		} else if (info == "-1") {
			maillet--;
		}
		if (maillet < 0) {
			maillet = 0;
		}
	}

	public int get_maillet(){
		return maillet;
	}

	public void send_maillet(int nb_maillet){
		maillet = nb_maillet;
	}

	private void Start () {
		if(PlayerPrefs.GetString(PlayerPrefs.GetString ("nameOfLevel")+"levis")=="ACTIVE"){
			engrenages=true;
		}
		else{
			engrenages=false;
		}
		lvl_name = PlayerPrefs.GetString ("nameOfLevel");
		maillet = PlayerPrefs.GetInt ("nb_martache");
		ampoule_on = PlayerPrefs.GetInt (lvl_name + "nb_ampoule");
		pos_maillet = PlayerPrefs.GetString (lvl_name + "martache:");
		pos_piece = PlayerPrefs.GetString (lvl_name + "piece:");
		pos_coins = PlayerPrefs.GetString (lvl_name + "coins:");
		pos_monster = PlayerPrefs.GetString (lvl_name + "monster:");
		pos_flymouse = PlayerPrefs.GetString(lvl_name + "flymouse:");
		score = PlayerPrefs.GetInt (lvl_name + "score:");
		pos_checkpoint = PlayerPrefs.GetString (lvl_name + "checkpoint:");
		piece = PlayerPrefs.GetInt (lvl_name + "nb_piece:");

		// Saved maillets are always removed. Pieces and coins are removed only when the level's
		// save flag is "ACTIVE".
		destroy_send (pos_maillet, "maillet");
		if (PlayerPrefs.GetString (lvl_name + "save") == "ACTIVE") {
			destroy_send (pos_piece, "piece");
			destroy_send (pos_coins, "coins");
		}
		if (PlayerPrefs.GetString("key")=="TRUE"){
			keys=true;
		}
		else {
			keys=false;
		}

		//get max score piece
		if (!PlayerPrefs.HasKey (lvl_name + "max_coins") || PlayerPrefs.GetInt (lvl_name + "max_coins") == 0) {
			// A missing or zero stored total triggers a recount from the scene.
			StartCoroutine (Get_Coins_Number ());
		} else {
			max_piece = PlayerPrefs.GetInt (lvl_name + "max_coins");
		}
	}

	/// <summary>
	/// Waits 0.5 s before scanning. For every group of coins sharing an exact position it keeps the
	/// first and nulls the rest, so the foreach skips them. It then adds 10 per big piece and 1 per
	/// pile to max_piece, which may already hold values counted by destroy_is_elem. For example,
	/// two piles at one spot plus one big piece add 11.
	/// </summary>
	private IEnumerator Get_Coins_Number() {
		yield return new WaitForSeconds (0.5f);
		GameObject[] pieces = GameObject.FindGameObjectsWithTag ("coins");
		foreach (GameObject item in pieces) {
			for (int i = 0; i < pieces.Length; i++) {
				if (item != null && pieces[i] != null && item.transform.position == pieces [i].transform.position && item!= pieces[i]) {
					pieces [i] = null;
				}
			}
		}
		foreach (GameObject item2 in pieces){
			if (item2 == null) {
				continue;
			}
			if(item2.name == "grosse_piece_face(Clone)"){
				max_piece += 10;
			}
			else if(item2.name == "piece pile(Clone)"){
				max_piece ++;
			}
		}
		// Stored only if still unset or zero, so a recorded total is never overwritten.
		if (!PlayerPrefs.HasKey (lvl_name + "max_coins") || PlayerPrefs.GetInt (lvl_name + "max_coins") == 0) {
			PlayerPrefs.SetInt (lvl_name + "max_coins", max_piece);
		}
		yield return null;
	}

	/// <summary>
	/// Removes the current level's saved checkpoint and maillet position strings.
	/// </summary>
	private void delect_lvl_info(){
		PlayerPrefs.DeleteKey (PlayerPrefs.GetString ("nameOfLevel") + "checkpoint:");
		PlayerPrefs.DeleteKey (PlayerPrefs.GetString ("nameOfLevel") + "martache:");
	}

	/// <summary>
	/// Position strings have the form "x,y:x,y:". Empty segments split into one part and are
	/// skipped. The numbers are read with a dot for decimals, as they are written.
	/// </summary>
	public void destroy_send(string pos_name, string tag){
		this.nb_elem = Regex.Split (pos_name, ":");
		foreach (var item in this.nb_elem) {
			this.nb_memo = Regex.Split (item, ",");
			if (this.nb_memo.Length > 1) {
				this.destroy_is_elem (float.Parse(nb_memo [0], CultureInfo.InvariantCulture), float.Parse(nb_memo [1], CultureInfo.InvariantCulture), tag);
			}
		}
	}

	/// <summary>
	/// Matches positions by exact float equality, so "3,4" removes only objects tagged with this
	/// tag at exactly (3,4). Matched coins add 10 or 1 to both coins and max_piece, and every match
	/// is destroyed.
	/// </summary>
	private void destroy_is_elem(float x, float y, string tag){
		elems = GameObject.FindGameObjectsWithTag (tag);
		foreach (GameObject item in elems) {
			int test = item.transform.position.x.CompareTo (x);
			if (test == 0) {
				if (item.transform.position.y.CompareTo (y) == 0) {
					if(item.name == "grosse_piece_face(Clone)"){
						coins += 10;
						max_piece += 10;
					}
					else if(item.name == "piece pile(Clone)"){
						coins ++;
						max_piece ++;
					}
					Destroy (item);
				}
			}
		}
	}

	public int getAmpoule(){
		return ampoule_on;
	}

	public void setAmpoule(){
		ampoule_on += 1;
	}

	public void restAmpoule(){
		ampoule_on = 0;
	}

	public void egaleampoule(int egale){
		ampoule_on = egale;
	}
}
