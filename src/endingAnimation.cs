/*
 * Hides a list of scene objects and the player for an ending animation, then restores them and
 * swaps in the ending prefab.
 */
using UnityEngine;

public class endingAnimation : MonoBehaviour {

    public GameObject[] obj;
    GameObject poule;
    public void desactivate()
    {
        foreach (GameObject element in this.obj)
            element.SetActive(false);
        // The player is found and cached here; reactivate uses this reference, so desactivate must
        // run first.
        poule = GameObject.Find("poule(Clone)");
        poule.SetActive(false);
    }
    public void reactivate(GameObject anim)
    {
        foreach (GameObject element in this.obj)
            element.SetActive(true);
        poule.SetActive(true);
        Destroy(anim);
        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
        Instantiate(Resources.Load("ending") as GameObject);
        // By now the player is active again, which GameObject.Find needs in order to locate it.
        Destroy(GameObject.Find("poule(Clone)"));
    }
}
