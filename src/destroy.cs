/*
 * Removes scene objects in one of two ways: either every object carrying a given tag, or those
 * tagged "ennemi" whose position matches an entry in a colon-separated list of "x,y" pairs.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Globalization;

public class destroy : MonoBehaviour
{
	public void destruct_tag(String tag)
	{
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag(tag);
		foreach (GameObject go in gos)
			Destroy(go);
	}

	public void destroy_varia(String pos_ennemi)
	{
		GameObject[] gos;
		String[] posIndiv;
		String[] posGowith;

		gos = GameObject.FindGameObjectsWithTag("ennemi");
		posIndiv = Regex.Split(pos_ennemi, ":");
		foreach (GameObject go in gos)
		{
			foreach (String posindiv in posIndiv)
			{
				posGowith = Regex.Split(posindiv, ",");
				// Positions are compared as invariant-culture text, so an entry matches only when
				// the float formats to exactly that string, and entries without a comma are
				// skipped.
				if (posGowith.Length > 1 && posGowith[0] == go.transform.position.x.ToString(CultureInfo.InvariantCulture) && posGowith[1] == go.transform.position.y.ToString(CultureInfo.InvariantCulture))
					Destroy(go);
			}
		}
	}
}
