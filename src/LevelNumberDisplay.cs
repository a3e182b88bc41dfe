/*
 * Holds number, shape, alignment and size values for a level number label, set in the inspector.
 */
using UnityEngine;

public class LevelNumberDisplay : MonoBehaviour {

	public int number;
	public string shape;
	public Alignment alignment;
	public float size;

	void Start () {
	}

	private void labelChanged(int levelNumber) {
	}

}
