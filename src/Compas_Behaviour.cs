/*
 * Drives a compass needle that points the player toward the next objective. The objectives come in
 * this order: the nearest ampoule whose sprite is not at sorting order 2, then the key altar until
 * the key image is enabled, then the door until that object is destroyed, then the final door.
 * Set_Compas must run once with the player transform before Update does anything. After that,
 * Update re-targets and scans for nearby objects tagged maillet, piece and coins on two
 * interleaved 25-frame cycles. While any of them is in range, it parents one colored particle wave
 * to the compass.
 */
using UnityEngine;
using UnityEngine.UI;

public class Compas_Behaviour : MonoBehaviour {
	
	private bool ampoule_done = false;
	private bool key_done = false;
	private bool door_done = false;

	private float dist;

	private const float elem_distance_max = 3.9f;

	/// <summary>
	/// Fixed capacity of 500. Set_Compas copies ampoules in order, and the first null slot marks
	/// the end of the list, so more than 500 would overflow.
	/// </summary>
	private Transform[] all_ampoules = new Transform[500];
	private SpriteRenderer[] all_ampoules_spr = new SpriteRenderer[500];
	/// <summary>
	/// Indexed by the value passed to Search_elems: 0 for coins, 1 for piece, 2 for maillet.
	/// </summary>
	public Color[] onde_color = new Color[3];
	public GameObject Onde;

	private float rot;
	private int i = 0;
	private Vector3 closest_pos;
	private Vector3 dif;
	private Transform player;
	private Image key_img;
	private GameObject aiguille;
	private GameObject door_img;

	private Vector2 key;
	private Vector2 door;
	private Vector2 door_end;

	private GameObject[] coins;
	private GameObject[] rubis;
	private GameObject[] martaches;

	
	public void desactivate(){
		GetComponent<SpriteRenderer>().enabled = false;
		transform.Find("Aiguille").GetComponent<SpriteRenderer>().enabled = false;
		if (transform.Find("P_Onde(Clone)"))
			Destroy(transform.Find("P_Onde(Clone)").gameObject);
		this.enabled = false;
	}

	/// <summary>
	/// Re-enables only when the "compass" preference exists; otherwise the script stays disabled,
	/// so Update never runs.
	/// </summary>
	public void activate(){
		
		if (PlayerPrefs.HasKey("compass")){
			GetComponent<SpriteRenderer>().enabled = true;
			transform.Find("Aiguille").GetComponent<SpriteRenderer>().enabled = true;
			this.enabled = true;
		}
		else {
			this.enabled = false;
		}
	}

	/// <summary>
	/// Needs "AutelClef(Clone)", "porte_fin(Clone)" and "Canvas/key_img" to exist, while the door
	/// is optional.
	/// </summary>
	private void Init(){
		key_done = false;
		door_done = false;
		aiguille = transform.GetChild(0).gameObject;
		key = GameObject.Find("AutelClef(Clone)").transform.position;
		door_img = GameObject.Find("porte(Clone)");

		if (door_img)
			door = door_img.transform.position;
		
		door_end = GameObject.Find("porte_fin(Clone)").transform.position;
		
		key_img = GameObject.Find("Canvas/key_img").GetComponent<Image>();
		
		coins = GameObject.FindGameObjectsWithTag("coins");
		rubis = GameObject.FindGameObjectsWithTag("piece");
		martaches = GameObject.FindGameObjectsWithTag("maillet");

	}

	private void Search_elems(GameObject[] elems, int value){
		for (int j = 0; j < elems.Length; j++){
			if (elems[j] == null)
				continue;
			float dis = Vector2.Distance(elems[j].transform.position, player.position);
			// The Find check allows only one wave child at a time. Because Update scans maillet
			// objects first, their color wins over the others within the same tick.
			if (dis < elem_distance_max && !transform.Find("P_Onde(Clone)")){
				GameObject wawe = Instantiate(Onde);
				var main = wawe.GetComponent<ParticleSystem>().main;
				main.startColor = onde_color[value];
				wawe.transform.SetParent(transform);
				wawe.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// The first call, while player is null, runs Init and caches transforms and renderers. Later
	/// calls from Update pass null and only recompute the closest target.
	/// </summary>
	public void Set_Compas(GameObject[] ampoules, Transform poule) {
		
		if (player == null){
			Init();
			player = poule;
			for(int i = 0; i < ampoules.Length; i++){
				all_ampoules_spr[i] = ampoules[i].GetComponent<SpriteRenderer>();
				all_ampoules[i] = ampoules[i].transform;
			}
		}
		
		// -1 means no candidate yet, so the first ampoule always passes the distance test.
		dist = -1;

		int off = 0;
		for(int i = 0; i < all_ampoules.Length; i++){
			if (all_ampoules[i] == null){
				// off counts order-2 ampoules that passed the distance test. If every ampoule is
				// at order 2, dist never leaves -1, off equals i, and the ampoule phase ends.
				ampoule_done = off == i;

				break;
			}
			float d = Vector2.Distance(all_ampoules[i].position, player.position);
			if (d < dist || dist.CompareTo(-1) == 0){
				if (all_ampoules_spr[i].sortingOrder != 2){
					dist = d;
					closest_pos = all_ampoules[i].position;
				}
				else{
					off++;
				}
			}
		}
		// Any value other than -1 lets Update run.
		dist = 0;
	}

	void Update () {
		if (dist.CompareTo(-1) != 0){
			if (!player)
				return;
			dif = closest_pos - player.position;
			dif.Normalize();
			rot = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
			aiguille.transform.rotation = Quaternion.Lerp(aiguille.transform.rotation, Quaternion.Euler(0, 0, rot - 90), Time.deltaTime * 4);
			// i rises twice per frame, so frame n sees 2n-1 and then 2n. Re-targeting fires on
			// frames 13, 38, …, and the scan on frames 25, 50, ….
			if (++i % 25 == 0){
				if (!ampoule_done){
					Set_Compas(null, player);
				}
				else if (!key_done){
					key_done = key_img.enabled;
					closest_pos = key;
				}
				else if (!door_done){
					door_done = door_img == null;
					closest_pos = door;
				}
				else {
					closest_pos = door_end;
				}
			}
			if (++i % 50 == 0){
				Search_elems(martaches, 2);
				Search_elems(rubis, 1);
				Search_elems(coins, 0);
			}
		}		
	}
}
