using UnityEngine;

/// <summary>
/// Shows a green line between two objects in the Scene view, for debugging only.
/// </summary>
public class yeniKod : MonoBehaviour {

    public Transform Obje1;
    public Transform Obje2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Debug.DrawLine(Obje1.transform.position, Obje2.transform.position, Color.green);
    }
}
