/*
 * Holds the click-sound prefab that ComingSoonBack finds by object name.
 */
using UnityEngine;

public class ComingSoonInit : MonoBehaviour {

	public GameObject click;

}
