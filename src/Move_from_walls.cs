/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

public class Move_from_walls : MonoBehaviour {



}
