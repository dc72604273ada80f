using UnityEngine;

public class sabit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Resets the world rotation every frame, so this object keeps an upright orientation while
        // its parent turns.
        transform.rotation = Quaternion.Euler(0, 0, 0);
	}
}
