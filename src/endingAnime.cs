/*
 * Mutes its AudioSource by the Sound preference and passes obj to endingAnimation.reactivate.
 */
using UnityEngine;

public class endingAnime : MonoBehaviour {

    private void Start()
    {
        GetComponent<AudioSource>().mute = PlayerPrefs.GetInt("Sound") != 0;
    }

    public GameObject obj;
    public void reactivate()
    {
        GameObject.Find("endingAnimation").GetComponent<endingAnimation>().reactivate(this.obj);
    }
}
