/*
 * Fills the level info panel: activ_elem finds a fixed set of named UI objects and calls one
 * touch_for_button method on each. count_elem sends a web request and does not read the response.
 */
using UnityEngine;

public class found_lvl : MonoBehaviour {
	void count_elem(){
		System.Net.WebRequest req = System.Net.WebRequest.Create("http://studio.example/editor_castlemania/get_levels_import.aspx");
		// GetResponse blocks until the server answers and throws WebException on failure.
		System.Net.WebResponse resp = req.GetResponse();
	}

	public void activ_elem(){
		// GameObject.Find returns null for a missing or inactive name, so one absent object throws
		// and skips every later refresh in the list.
		GameObject.Find("martache_print").GetComponent<touch_for_button>().martache_print();
		GameObject.Find("check_print").GetComponent<touch_for_button>().check_print();
		GameObject.Find("best_time").GetComponent<touch_for_button>().best_time();
		GameObject.Find("lvl_name").GetComponent<touch_for_button>().print_lvl();
		GameObject.Find("star1").GetComponent<touch_for_button>().etoile1();
		GameObject.Find("star2").GetComponent<touch_for_button>().etoile2();
		GameObject.Find("star3").GetComponent<touch_for_button>().etoile3();
		GameObject.Find("rubis1").GetComponent<touch_for_button>().rubis();
		GameObject.Find("rubis2").GetComponent<touch_for_button>().rubis();
		GameObject.Find("rubis3").GetComponent<touch_for_button>().rubis();
		GameObject.Find("rubis4").GetComponent<touch_for_button>().rubis();
		GameObject.Find("rubis5").GetComponent<touch_for_button>().rubis();
		GameObject.Find("rubis6").GetComponent<touch_for_button>().rubis();
		GameObject.Find("Coins").GetComponent<touch_for_button>().coins();
		GameObject.Find("coupe").GetComponent<touch_for_button>().coupe();
		GameObject.Find("ImgCoin (1)").GetComponent<touch_for_button>().imgcoin();
		GameObject.Find("ImgCoin").GetComponent<touch_for_button>().imgcoin();
	}
}
