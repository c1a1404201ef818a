/*
 * Launches a player upward via its moving component, cached per player object.
 */
using UnityEngine;


public class upper : MonoBehaviour
{
    private moving s_moving;

    private void activeUpper(GameObject player)
    {
        if (!s_moving || s_moving.gameObject != player)
            s_moving = player.GetComponent<moving>();
        s_moving.jump(0f, 1250f);
    }
}
