/*
 * Makes groups of adjacent secret blocks fade out when the player touches one, and fade back in
 * otherwise. masse_desac flood-fills outward from the touched block by setting toucher. Update
 * then steps each block's alpha and scale every frame toward the state that flag selects.
 */
using UnityEngine;

public class secret_block : MonoBehaviour {
  public int toucher;
  public int reapparition;
  bool sound;
  float transparence = 1;
  float scaling = 1;
  float augmentation = 1.5f; // largeur de la tile normal


  /// <summary>
  /// disable all secret block
  /// </summary>
  /// <param name="secret">current secert we have triggered</param>
  /// <param name="all_secret">every secrets objects </param>
 public void masse_desac(GameObject secret, GameObject[] all_secret)
  {
    float this_x = secret.transform.position.x;
    float this_y = secret.transform.position.y;
    float voisin_y;
    float voisin_x;

    foreach (GameObject voisin in all_secret)
    {
      if (voisin.GetComponent<secret_block>().toucher == 0)
      {
        voisin_y = voisin.transform.position.y;
        voisin_x = voisin.transform.position.x;
        // A square reaching 1.5 on each side, edges and diagonals included; the touched block
        // itself matches at distance zero and is marked first.
        if ((this_x - augmentation <= voisin_x && this_x + augmentation >= voisin_x)
  && (this_y - augmentation <= voisin_y && this_y + augmentation >= voisin_y))
        {
          // Setting toucher before recursing keeps the fill from revisiting a block, so it ends
          // once no unmarked block lies within reach.
          voisin.GetComponent<secret_block>().toucher = 1;
          masse_desac(voisin, all_secret);
        }
      }
    }
  }

  /// <summary>
  /// the player touches this block: it and its neighbours fade
  /// </summary>
  void OnTriggerEnter2D(Collider2D other)
  {
    if (other.gameObject.name == "poule(Clone)")
      masse_desac(gameObject, GameObject.FindGameObjectsWithTag("secret"));
  }

  /// <summary>
  /// disparition du block en l'espace d'un certain temps (10 frames a peu près)
  /// </summary>
  public bool reaparition()
  {
    // Untouched blocks start at full alpha, so this returns at once and leaves them unchanged.
    if (transparence >= 1f)
    {
      return (true);
    }
    if (this.sound == true)
    {
        this.sound = false;
        GameObject.Find("music").GetComponent<music>().secret_appear();
    }
    transparence += 0.1f;
    scaling += 0.1f;
    if (transparence > 1.0f)
      transparence = 1;
    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, transparence);
    if (scaling > 1.0f)
      scaling = 1;
    gameObject.transform.localScale = new Vector3(scaling, scaling, 1f);
    return (false);
  }
  public bool disparition()
  {
    if (transparence <= 0f)
    {
      return (true);
    }

    // The sound flag alternates with reaparition, so each sound plays once per fade rather than
    // every frame.
    if (this.sound == false)
    {
        this.sound = true;
        GameObject.Find("music").GetComponent<music>().secret_disappear();
    }
    transparence -= 0.1f;
    scaling -= 0.1f;
    if (transparence < 0.0f)
      transparence = 0;
    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, transparence);
    // Alpha drops 0.1 per frame, so a block vanishes in about ten frames, while scale stops at 0.3
    // after seven steps.
    if (scaling < 0.3f)
      scaling = 0.3f;
    gameObject.transform.localScale = new Vector3(scaling, scaling, 1f);
    return (false);
  }


  void Update()
  {
    if (toucher == 1)
    {
      this.disparition();
    }
    else
    {
      this.reaparition();
    }
  }

}
