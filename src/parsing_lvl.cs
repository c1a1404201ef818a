/*
 * Builds a level from the "Parsed_Levels" text resource. init_lvl picks the level's chunk,
 * goto_instance splits it into newline rows of semicolon-separated fields, and create_tab passes
 * each 12-field row to create_object. create_object loads the prefab named in field 0 and lets
 * restitus_elem, with backHive and fond_marin_lave, set per-prefab offsets in the shared addx/addy
 * fields. It then writes position, rotation and scale onto the loaded prefab and instantiates it
 * under "Level_Parent". Along the way it sets camera limits, builds collectible position strings
 * and counts rubis, and holds the "porte starter" row back so init_lvl can spawn it last and move
 * both cameras onto it.
 */
using UnityEngine;
using System.Globalization;

public class parsing_lvl : MonoBehaviour {

	/// <summary>
	/// Prefab most recently loaded by create_object. Its transform is edited in place before
	/// instantiation, and the later name checks read it.
	/// </summary>
	private GameObject elem;
	/// <summary>
	/// Last "porte starter" prefab seen. It stays null for a level without one, so init_lvl then
	/// skips the spawn and the camera move.
	/// </summary>
	private GameObject porte;
	public GameObject backcamera;
	public  Vector3 position_porte;
	/// <summary>
	/// Offsets added to fields 4 and 5 of the current row. They must be zero when restitus_elem
	/// starts, because many rules set only one axis and keep the other through add_pos(addx, …) or
	/// add_pos(…, addy).
	/// </summary>
	float	 addx = 0.0f;
	float	 addy = 0.0f;
	/// <summary>
	/// Counts every instantiated row whose prefab is named "Rubis". Nothing here resets it, so it
	/// keeps growing across calls.
	/// </summary>
	public int nb_rubis;
	/// <summary>
	/// Each string below gains one "x,y:" entry per matching prefab, formatted with the invariant
	/// culture, e.g. "4.5,2:".
	/// </summary>
	public string pos_rubis;
	public string pos_coins;
	public string pos_big_coins;
	public string pos_spider;
	public string pos_robot;
	public string pos_indestructor;
	public string pos_pirana;
	public bool New_dl = false;
	/// <summary>
	/// Runs only when max_min is "ok". It matches field 0 against four limit names: left and right
	/// set min_x/max_x from x, and top and bottom set max_y/min_y from y. Both coordinates already
	/// include the offsets. Any other name leaves the camera component untouched.
	/// </summary>
	void get_born(string[] name, float x , float y)
	{
		if (name[0] == "limite gauche")
			GetComponent<camera>().min_x = x;
		if (name[0] == "limite haut")
			GetComponent<camera>().max_y = y;
		if (name[0] == "limite Droite")
			GetComponent<camera>().max_x = x;
		if (name[0] == "limite Bas")
			GetComponent<camera>().min_y = y;
	}
	/// <summary>
	/// Sets both offsets at once. Callers pass the current addx or addy to leave that axis
	/// unchanged.
	/// </summary>
	void add_pos(float x, float y)
	{
		addx = x;
		addy = y;
	}
	/// <summary>
	/// Reads field 0 (name), 6 (rotation in degrees, as text), 7 and 8 (x/y scale, usually "1" or
	/// "-1"), and 9 and 10 (flags). Rules run top to bottom, so a later match overwrites an earlier
	/// one. Comparisons are exact strings, so "90.0" would not match "90". Example: a bumper with
	/// field 7 "-1" first gets addx 0.23, then 0.77.
	/// </summary>
	void restitus_elem(string[] element)
	{
		// Hive screens are resolved first, and every later rule tests other names, so their
		// offsets survive to the end.
		backHive(element);
		if (element[0] == "autelclef")
			addy = 0.1f;
		if (element[0] == "colonne")
			addy = -0.25f;
		if (element[0] == "bloc_f62")
			addy = -0.5f;


		// Prefix test: any name beginning "eau 6_6" has its y offset cleared. This comes before
		// the flag check, so field 10 can still raise it to 0.5.
		if (element[0].IndexOf("eau 6_6") == 0)
		{
			addy = 0.0f;
		}

		// Half-cell shifts requested by the row itself. Name-specific rules further down may
		// replace them.
		if (element[9] == "1")
			addx = 0.5f;
		if (element[10] == "1")
			addy = 0.5f;

		// Matches every name starting with "barre" except those containing "retry"; "barre 1024
		// retry" gets the same 0.65 further down.
		if (element[0].IndexOf("barre") == 0 && element[0].IndexOf("retry") == -1)
			addy = 0.65f;
		if (element[0] == "porte starter")
			addy = -0.05f;



		if (element[0] == "bumper")
			addx = 0.23f;
		if (element[0] == "bumper" && element[7] == "-1")
			addx = 0.77f;

		if (element[0] == "deco-totem-A")
			addy = -0.35f;
		if (element[0] == "pierre_A")
			addy = 0.65f;
		if (element[0] == "deco-totem-B")
			addy = 0.6f;

		// These are separate ifs, not a chain. A gargouille with field 7 "1" and rotation "-90"
		// first gets 1.15, then -0.15. With rotation "0" it ends at (-0.65, 0.65).
		if (element[0] == "gargouille")
		{
			if (element[7] == "1")
				addy = 1.15f;
			if (element[7] == "-1")
				add_pos (0.65f, 0.6f);
			if (element[7] == "1" && element[6] == "-90")
				addy = -0.15f;
			if (element[7] == "1" && element[6] == "0")
				add_pos (-0.65f, 0.65f);
		}


		if (element[0] == "piclux")
		{
			// The else-if chain checks rotation before mirroring, so a piclux rotated 90 or -90
			// ignores its scale signs. An unrotated, unmirrored one falls through to addy 0.65.
			if (element[6] == "90")
				addx = 0.65f;
			else if (element[6] == "-90")
				addx = 0.35f;
			else if (element[7] == "-1")
				addy = -0.35f;
			else if (element[8] == "-1")
				addy = 0.35f;
			else
				addy = 0.65f;
		}
		if (element[0] == "checkpoint")
			addy = 0.13f;
		if(element[0] == "robot")
			addy = 0.23f;

		if (element[0] == "JPtransformeur")
			addy = -0.40f;
		if (element[0] == "passerelle_pics")
			addy = -1.15f;
		// The first matching branch wins. Combinations not listed, e.g. field 7 "-1" with rotation
		// "90", keep whatever offsets the flags set.
		if (element[0] == "arbre B")
		{
			if (element[8] == "-1" && element[6] == "0")
				add_pos(-0.1f, 0.33f);
			else if (element[7] == "1" && element[6] == "0")
				addy = -0.33f;
			else if (element[7] == "1" && element[6] == "-90")
				add_pos(0.30f, -0.2f);
			else if (element[7] == "1" && element[6] == "-90")
				add_pos(0.30f, -0.2f);
			else if (element[7] == "1" && element[6] == "90")
				addx = -0.35f;
			else if (element[7] == "-1" && element[6] == "0")	
				addy = -0.33f;
		}
		if (element[0] == "arbre A" && element[6] == "0")
			addy = 0.14f;

		// For sideways webs only x changes, and the y offset from field 10 is kept.
		if (element[0] == "toile_2" && element[6] == "90")
			add_pos(0.25f, addy);
		else if (element[0] == "toile_2" && element[6] == "0" && element[8] == "1")
			addy = 0.25f;
		else if (element[0] == "toile_2" && element[6] == "0" && element[8] == "-1")
			addy = -0.25f;
		else if (element[0] == "toile_2" && element[6] == "-90")
			add_pos(-0.25f, addy);

		if (element[0] == "petite_grille")
			add_pos(addx, -0.15f);
		if (element[0] == "grille_ombres")
			add_pos(addx, -0.15f);
		if (element[0] == "engrenages")
			add_pos(0.07f, 0.51f);







		if (element[0] == "pont_levis")
		{
			if (element[7] == "1")
				add_pos(2.05f, -0.25f);
			else if (element[7] == "-1")
				add_pos(-1.995f, -0.25f);
		}
		// Each tube piece gets a fixed nudge. Only tube_yg keeps its current y offset.
		if (element[0] == "tube_hg")
			add_pos(0.15f, -0.14f);
		else if (element[0] == "tube_hd")
			add_pos(0.11f, 0.11f);
		else if (element[0] == "tube_bg")
			add_pos(-0.11f, -0.11f);
		else if (element[0] == "tube_bd")
			add_pos(0.11f, -0.11f);
		else if (element[0] == "tube_yb")
			add_pos(0.0f, -0.14f);
		else if (element[0] == "tube_yd")
			add_pos(0.15f, 0.0f);
		else if (element[0] == "tube_yh")
			add_pos(0.01f, 0.15f);
		else if (element[0] == "tube_yg")
			add_pos(-0.15f, addy);
		// Prefix match, so every name starting with "tube_entree" is adjusted by facing (field 7)
		// and rotation.
		if (element[0].IndexOf("tube_entree") == 0)
		{
			if (element[7] == "1" && element[6] == "0")
				add_pos(0.35f, addy);
			else if (element[7] == "-1" && element[6] == "0")
				add_pos(0.65f, addy);
			else if (element[7] == "1" && element[6] == "90")
				add_pos(addx, 0.15f);
			else if (element[7] == "1" && element[6] == "-90")
				add_pos(addx, -0.15f);
		}
		// Eight facing/rotation pairs each place the launcher differently. Any other pair keeps
		// the flag offsets.
		if (element[0] == "lanceur_fleches")
		{
			if (element[7] == "-1" && element[6] == "90")
				add_pos(0.5f, 0.35f);
			else if (element[7] == "1" && element[6] == "0")
				add_pos(0.35f, addy);
			else if (element[7] == "-1" && element[6] == "0")
				add_pos(0.65f, addy);
			else if (element[7] == "-1" && element[6] == "45")
				add_pos(0.6f, 0.37f);
			else if (element[7] == "1" && element[6] == "-45")
				add_pos(0.4f, 0.37f);
			else if (element[7] == "1" && element[6] == "135")
				add_pos(0.6f, 0.6f);
			else if (element[7] == "1" && element[6] == "45")
				add_pos(0.4f, 0.6f);
			else if (element[7] == "1" && element[6] == "-135")
				add_pos(0.6f, 0.4f);
			else if (element[7] == "1" && element[6] == "90")
				add_pos(0.5f, 0.63f);
			else if (element[7] == "1" && element[6] == "-90")
				add_pos(0.5f, 0.37f);
		}
		if (element[0] == "bande_sapin_t2")
			add_pos(addx, 0.15f);
		if (element[0] == "passerelle_descente")
			add_pos(addx, -0.2f);
		if (element[0] == "barre 1024 retry")
			add_pos(addx, 0.65f);



		fond_marin_lave(element);
		// Coral offsets depend on rotation and vertical flip. Lava coral moves 0.2 and other coral
		// 0.3, e.g. corail_lave with field 8 "-1" and rotation "0" gets addy 0.2.
		if (element[0].IndexOf("corail") == 0)
		{
			if (element[0] == "corail_lave")
			{
				if (element[8] == "1" && element[6] == "0")
					add_pos(addx, -0.2f);
				if (element[8] == "1" && element[6] == "90")
					add_pos(-0.2f, addy);
				if (element[8] == "1" && element[6] == "-90")
					add_pos(0.2f, addy);
				else if (element[8] == "-1" && element[6] == "0")
					add_pos(addx, 0.2f);
			}
			else
			{
				if (element[8] == "1" && element[6] == "0")
					add_pos(addx, -0.3f);
				if (element[8] == "1" && element[6] == "90")
					add_pos(-0.3f, addy);
				if (element[8] == "1" && element[6] == "-90")
					add_pos(0.3f, addy);
				else if (element[8] == "-1" && element[6] == "0")
					add_pos(addx, 0.3f);
			}
		}
		// Prefix match: every name starting "tenture" is raised by 0.125 while keeping its x
		// offset.
		if (element[0].IndexOf("tenture") == 0)
			add_pos(addx, 0.125f);
		if (element[0] == "grosse_piece_face")
			add_pos(addx, 0.42f);
		


	}

	/// <summary>
	/// Three hive screen variants are shifted by rotation and by the vertical scale sign in field
	/// 8. The paravent3 and paravent4 cases at 90, and paravent4 at -90, keep the existing y
	/// offset.
	/// </summary>
	void backHive(string[] element)
	{
		if (element[0] == "paravent2_ruche" && element[6] == "90")
			add_pos(-0.23f, 0.1f);
		else if(element[0] == "paravent2_ruche" && element[6] == "0" && element[8] == "1")
			add_pos(-0.05f, -0.23f);
		else if(element[0] == "paravent2_ruche" && element[6] == "0" && element[8] == "-1")
			add_pos(-0.05f, 0.23f);
		else if(element[0] == "paravent2_ruche" && element[6] == "-90")
			add_pos(0.25f, -0.08f);
		
		if (element[0] == "paravent3_ruche" && element[6] == "90")
			add_pos(-0.27f, addy);
		else if(element[0] == "paravent3_ruche" && element[6] == "0" && element[8] == "1")
			add_pos(-0.03f, -0.27f);
		else if(element[0] == "paravent3_ruche" && element[6] == "0" && element[8] == "-1")
			add_pos(-0.03f, 0.27f);
		else if(element[0] == "paravent3_ruche" && element[6] == "-90")
			add_pos(0.27f, -0.03f);
		
		if (element[0] == "paravent4_ruche" && element[6] == "90")
			add_pos(-0.13f, addy);
		else if(element[0] == "paravent4_ruche" && element[6] == "0" && element[8] == "1")
			add_pos(addx, -0.13f);
		else if(element[0] == "paravent4_ruche" && element[6] == "0" && element[8] == "-1")
			add_pos(addx, 0.13f);
		else if(element[0] == "paravent4_ruche" && element[6] == "-90")
			add_pos(0.13f, addy);

	}
	/// <summary>
	/// Background and foreground scenery. Unrotated pieces move vertically, opposite in sign to
	/// field 8, and pieces rotated ±90 move horizontally. Example: fond_marin_2 with field 8 "-1"
	/// and rotation "0" gets addy 0.26.
	/// </summary>
	void fond_marin_lave(string[] element)
	{
		if (element[0] == "fond_marin_v2" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.4f);
		else if (element[0] == "fond_marin_v2" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.4f);
		else if (element[0] == "fond_marin_v2" && element[8] == "1" && element[6] == "90")
			add_pos(-0.4f, addy);
		else if (element[0] == "fond_marin_v2" && element[8] == "1" && element[6] == "-90")
			add_pos(0.4f, addy);

		if (element[0] == "fond_marin_3" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.35f);
		else if (element[0] == "fond_marin_3" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.35f);
		else if (element[0] == "fond_marin_3" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "fond_marin_3" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);

		if (element[0] == "fond_sable_3" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.34f);
		else if (element[0] == "fond_sable_3" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.34f);
		else if (element[0] == "fond_sable_3" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "fond_sable_3" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);
		
		if (element[0] == "fond_sable_2" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.31f);
		else if (element[0] == "fond_sable_2" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.31f);
		else if (element[0] == "fond_sable_2" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "fond_sable_2" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);

		if (element[0] == "fond_sable" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.42f);
		else if (element[0] == "fond_sable" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.42f);
		else if (element[0] == "fond_sable" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "fond_sable" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);

		if (element[0] == "fond_marin_2" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.26f);
		else if (element[0] == "fond_marin_2" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.26f);
		else if (element[0] == "fond_marin_2" && element[8] == "1" && element[6] == "90")
			add_pos(-0.26f, addy);
		else if (element[0] == "fond_marin_2" && element[8] == "1" && element[6] == "-90")
			add_pos(0.26f, addy);
		
		if (element[0] == "fond_marin" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.35f);
		else if (element[0] == "fond_marin" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.35f);
		else if (element[0] == "fond_marin" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "fond_marin" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);

		if (element[0] == "fond_marin_V" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.4f);
		else if (element[0] == "fond_marin_V" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.4f);
		else if (element[0] == "fond_marin_V" && element[8] == "1" && element[6] == "90")
			add_pos(-0.4f, addy);
		else if (element[0] == "fond_marin_V" && element[8] == "1" && element[6] == "-90")
			add_pos(0.4f, addy);

		if (element[0] == "premier_plan_lave_2048" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.4f);
		else if (element[0] == "premier_plan_lave_2048" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.4f);
		else if (element[0] == "premier_plan_lave_2048" && element[8] == "1" && element[6] == "90")
			add_pos(-0.4f, addy);
		else if (element[0] == "premier_plan_lave_2048" && element[8] == "1" && element[6] == "-90")
			add_pos(0.4f, addy);

		if (element[0] == "rochers_fond_1536" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.35f);
		else if (element[0] == "rochers_fond_1536" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.35f);
		else if (element[0] == "rochers_fond_1536" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "rochers_fond_1536" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);

		// Ceiling rocks use the opposite vertical sign. When rotated they also nudge the current y
		// offset by 0.05.
		if (element[0] == "rochers_plafond_2" && element[8] == "1" && element[6] == "0")
			add_pos(addx, 0.33f);
		else if (element[0] == "rochers_plafond_2" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, -0.33f);
		else if (element[0] == "rochers_plafond_2" && element[8] == "1" && element[6] == "90")
			add_pos(0.33f, addy - 0.05f);
		else if (element[0] == "rochers_plafond_2" && element[8] == "1" && element[6] == "-90")
			add_pos(-0.33f, addy + 0.05f);

		if (element[0] == "fond_marin" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.35f);
		else if (element[0] == "fond_marin" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.35f);
		else if (element[0] == "fond_marin" && element[8] == "1" && element[6] == "90")
			add_pos(-0.35f, addy);
		else if (element[0] == "fond_marin" && element[8] == "1" && element[6] == "-90")
			add_pos(0.35f, addy);

		if (element[0] == "premier_lave_3_2048" && element[8] == "1" && element[6] == "0")
			add_pos(addx, -0.4f);
		else if (element[0] == "premier_lave_3_2048" && element[8] == "-1" && element[6] == "0")
			add_pos(addx, 0.4f);
		else if (element[0] == "premier_lave_3_2048" && element[8] == "1" && element[6] == "90")
			add_pos(-0.4f, addy);
		else if (element[0] == "premier_lave_3_2048" && element[8] == "1" && element[6] == "-90")
			add_pos(0.4f, addy);
	}

	/// <summary>
	/// Records robot and spider positions from the prefab's transform. Only z is changed on the
	/// instance afterwards, so these x,y values match the spawned object.
	/// </summary>
	void add_pos_elem()
	{
		if (elem.name == "robot")
			pos_robot += elem.transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + elem.transform.position.y.ToString(CultureInfo.InvariantCulture) + ":";
		else if (elem.name == "spider copie")
			pos_spider += elem.transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + elem.transform.position.y.ToString(CultureInfo.InvariantCulture) + ":";
	}
		
	/// <summary>
	/// Worked row: name "piclux", field 3 "2", field 4 "10", field 5 "3", field 6 "90", fields 7/8
	/// "1". The offset becomes addx 0.65, the prefab is placed at (10.65, 3, 2) with a z rotation
	/// of -90, and the instance ends at z -2.
	/// </summary>
	void create_object(string [] element, string max_min)
	{
		// Position, rotation and scale are written onto this loaded prefab itself, and Instantiate
		// copies them into the new object.
		elem = Resources.Load(element [0]) as GameObject;
		restitus_elem(element);
		if(max_min == "ok")
			get_born (element, float.Parse (element [4], CultureInfo.InvariantCulture) + addx, float.Parse (element [5], CultureInfo.InvariantCulture) + addy);
		elem.transform.position = new Vector3 (float.Parse (element [4], CultureInfo.InvariantCulture) + addx, float.Parse (element [5], CultureInfo.InvariantCulture) + addy, int.Parse (element [3]));
		// Field 6 is negated, so "90" in the file becomes -90 degrees about z.
		elem.transform.rotation = Quaternion.Euler (0.0f, 0.0f, -float.Parse (element [6], CultureInfo.InvariantCulture));
		// Negative scale values in fields 7 and 8 mirror the object.
		elem.transform.localScale = new Vector3 (float.Parse (element [7], CultureInfo.InvariantCulture), float.Parse (element [8], CultureInfo.InvariantCulture), 1);

		// addx is cleared once the position is written, and addy at the end of the method. Both
		// must be zero before the next row's rules run.
		addx = 0.0f;
	


		if (elem.name == "porte")
			position_porte = elem.transform.position;	
		
		// These fixed scales replace fields 7 and 8, so any mirroring from the row is discarded
		// for these prefabs.
		if (elem.name == "tonneau new")
			elem.transform.localScale = new Vector3 (0.5f, 0.5f, 1.0f);
		if (elem.name == "JPtransformeur")
			elem.transform.localScale = new Vector3 (0.7f, 0.7f, 1);
		if (elem.name == "toit_entree")
			elem.transform.localScale = new Vector3 (.2f, 0.2f, 1);

		// This shift happens after get_born has run, so camera limits never see it.
		if (elem.name == "goutte_eau_editor") 
		{
			elem.transform.localScale = new Vector3 (.7f, 0.7f, 1);
			elem.transform.position = new Vector3(elem.transform.position.x, elem.transform.position.y + .20f, elem.transform.position.z);

		}


		// The starter door is not instantiated here. It is kept in porte for init_lvl.
		if (elem.name != "porte starter") {

			add_pos_elem ();
			var object_create = Instantiate (elem);
			object_create.transform.SetParent (GameObject.Find ("Level_Parent").transform);
			if (object_create == null)
				return;
			
			// z comes from int.Parse, so it is a whole number. A z of -100 is placed at 0; any
			// other z is negated, e.g. 3 becomes -3.
			if(elem.transform.position.z == -100f) 
			{
				object_create.transform.position = new Vector3 (object_create.transform.position.x, object_create.transform.position.y, 0f);
			}


			object_create.transform.position = new Vector3 (object_create.transform.position.x, object_create.transform.position.y, object_create.transform.position.z * -1);
		}
		else
			porte = elem;
		// Collectible entries use the offset-adjusted position, e.g. field 4 "4" with addx 0.5
		// appends "4.5,…:".
		if (elem.name == "Rubis") {
			pos_rubis += elem.transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + elem.transform.position.y.ToString(CultureInfo.InvariantCulture) + ":";
			nb_rubis++;
		}
		if (elem.name == "piece pile")
			pos_coins += elem.transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + elem.transform.position.y.ToString(CultureInfo.InvariantCulture) + ":";
		if (elem.name == "grosse_piece_face")
			pos_big_coins += elem.transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + elem.transform.position.y.ToString(CultureInfo.InvariantCulture) + ":";
		addy = 0.0f;
	}

	/// <summary>
	/// Prints each field to the Unity console, one per line.
	/// </summary>
	void show_tab(string[] elem)
	{
		foreach(string var in elem)
		{
			print(var);
		}
	}
	/// <summary>
	/// Only rows with exactly 12 fields become objects. A blank line splits into one field and is
	/// skipped.
	/// </summary>
	void create_tab(string[] element, string max_min)
	{
		int size = 0;
		size = element.Length;
		if (size == 12) {
			create_object (element, max_min);
		}
	}

	/// <summary>
	/// Splits only on "\n", so rows keep any other characters around their fields.
	/// </summary>
	public void goto_instance(string element, string max_min)
	{
		int size = 0;
		string[] lst1 = System.Text.RegularExpressions.Regex.Split(element, "\n");
		foreach (string elem in lst1) {
			string[] lst2 = System.Text.RegularExpressions.Regex.Split (elem, ";");

			create_tab (lst2, max_min);
			size++;
			}
	}



	/// <summary>
	/// Finds the first chunk whose text contains name anywhere, builds it, and then spawns the
	/// starter door. The match is a substring test, so chunk order decides which level is used when
	/// one name contains another.
	/// </summary>
	public void init_lvl(string name, string max_min)
	{
		TextAsset textFile = (TextAsset)Resources.Load ("Parsed_Levels");



		// Splitting on this marker makes each chunk begin with one level's content. Any text
		// before the first marker forms its own chunk.
		string[] lvls = System.Text.RegularExpressions.Regex.Split(textFile.text, "{\"Active\":true,\"Contenu\":\"");



		foreach (string lvl in lvls) {
			if (lvl.IndexOf(name) != -1) {
				goto_instance (lvl, max_min);
				break;
			}
		}
		// Both cameras are moved to the door prefab's position, which keeps its original z from
		// the row.
		if (porte != null) {
			Instantiate (porte);
			GameObject.Find ("Main Camera").transform.position = porte.transform.position;
			GameObject.Find ("backCamera").transform.position = porte.transform.position;
		}
	}
}
