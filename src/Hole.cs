/*
 * A flag MoveObjectTask sets once an object fills this drop target.
 */
using UnityEngine;

public class Hole : MonoBehaviour {

	public bool hasBeenFilled =false;

}
