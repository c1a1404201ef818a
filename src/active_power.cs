/*
 * Starts the player's stay animation when the player clone enters this block in a level whose
 * power the player does not yet hold. The level name is read from PlayerPrefs once at Start. Each
 * entry then checks it against eight fixed level names, each paired with one flag on the player's
 * pouvoir component.
 */
using UnityEngine;

public class active_power : MonoBehaviour {

	private string memo;
	public Sprite swape;
	public Sprite parachute;
	public Sprite bouee;
	public Sprite palmer;
	public Sprite scaphandre;
	public Sprite booster;
  public Sprite sous_marin;
  public Sprite jet_pack;


	// Use this for initialization
	void Start () {
		// Read once, so a level name saved after Start is not seen by this block.
		memo = PlayerPrefs.GetString ("nameOfLevel");
	}


	void OnTriggerEnter2D(Collider2D other) //si on rentre dans le block
{
		if (other.gameObject.name == "poule(Clone)" ) {// on verifie que c'est la poule qui change de background 
			// At most one branch runs; a level outside the list, or a power already owned, plays
			// nothing.
			if (memo == "level 3" && !other.gameObject.GetComponent<pouvoir>().swape_bas) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
			else if (memo == "level 10" && !other.gameObject.GetComponent<pouvoir>().parachute) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
			else if (memo == "level 15" && !other.gameObject.GetComponent<pouvoir>().bouee) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
			else if (memo == "level 25" && !other.gameObject.GetComponent<pouvoir>().roue_palmer) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
			else if (memo == "level 35" && !other.gameObject.GetComponent<pouvoir>().scaphandre) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
			else if (memo == "level 50" && !other.gameObject.GetComponent<pouvoir>().saut_boster) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
      		else if (memo == "level 60" && !other.gameObject.GetComponent<pouvoir>().sous_marin) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
      		else if (memo == "level 70" && !other.gameObject.GetComponent<pouvoir>().jet_pack) {
				GetComponent<anim>().player_change_stay();
				GetComponent<anim> ().animate = true;
			}
			// Disabled after any entry by the player, whether or not the animation ran, so the
			// block reacts only once.
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
