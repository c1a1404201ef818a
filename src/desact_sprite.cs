/*
 * Shows or hides the five referenced parts together by switching the SpriteRenderer on each of
 * them, where on and off differ only in the flag they write, and either call fails if a field is
 * unassigned or its object has no SpriteRenderer.
 */
using UnityEngine;

public class desact_sprite : MonoBehaviour
{
	public GameObject corp;
	public GameObject tete;
	public GameObject bouche;
	public GameObject ba;
	public GameObject roue;

	public void on()
	{
		tete.GetComponent<SpriteRenderer>().enabled = true;
		corp.GetComponent<SpriteRenderer>().enabled = true;
		ba.GetComponent<SpriteRenderer>().enabled = true ;
		bouche.GetComponent<SpriteRenderer>().enabled = true;
		roue.GetComponent<SpriteRenderer>().enabled = true;
	}

	public void off()
	{
		tete.GetComponent<SpriteRenderer>().enabled = false;
		corp.GetComponent<SpriteRenderer>().enabled = false;
		ba.GetComponent<SpriteRenderer>().enabled = false;
		bouche.GetComponent<SpriteRenderer>().enabled = false;
		roue.GetComponent<SpriteRenderer>().enabled = false;
	}
}
