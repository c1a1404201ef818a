/*
 * Each enable reactivates the objects collected in Awake and logs their count; children inactive
 * at Awake were never collected.
 */
using UnityEngine;

public class ActiveSelf : MonoBehaviour {
    private Transform[] childs;

    // Use this for initialization
    void Awake () {
        childs = GetComponentsInChildren<Transform>();
    }

    void OnEnable()
    {
        for (int i = 0; i < childs.Length; i++)
        {
            childs[i].gameObject.SetActive(true);
        }
        print(childs.Length+"@@@@@@@");
    }
}
