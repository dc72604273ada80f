/*
 * Draws the same centre-to-ball line as Top1, but raises failure on the first entry of an
 * "alltops" collider instead of during overlap. It stops the centre's rotation and sets
 * kirmiziArkaplan, which OrtaDonen.Update turns into the fail sequence.
 */
using UnityEngine;

public class top_arkaplan : MonoBehaviour {
    LineRenderer linerenderer;
    float dist;
    public Transform OrtaDonenSeyinOrtasi;

	void Start () {
        dist = Vector3.Distance(OrtaDonenSeyinOrtasi.position, transform.position);
        linerenderer = GetComponent<LineRenderer>();
        linerenderer.SetPosition(0, OrtaDonenSeyinOrtasi.position);
    linerenderer.SetWidth(0.05f, 0.05f);

    }

    void OnTriggerEnter2D(Collider2D carpanobje)
    {
        if(carpanobje.gameObject.tag == "alltops")
        {
            OrtaDonen.dön = false;
            OrtaDonen.kirmiziArkaplan = true;
        }
    }
	// Update is called once per frame
	void Update () {
        linerenderer.SetPosition(1, transform.position);



        RaycastHit Delik;
        if (Physics.Linecast(OrtaDonenSeyinOrtasi.transform.position, transform.position, out Delik))
        {
        }
        Debug.DrawLine(OrtaDonenSeyinOrtasi.transform.position, transform.position, Color.blue);
	}
}
