/*
 * Draws a 0.45-wide line from obje1 to obje2. Each frame it logs the name of the first 3D collider
 * on the segment between them. The start point is set once in Start, while the end follows obje2.
 */
using UnityEngine;

public class rayDeneme : MonoBehaviour {
    LineRenderer linerenderer;
    float dist;
    public Transform obje1;
    public Transform obje2;


    void Start()
    {
        linerenderer = GetComponent<LineRenderer>();
        linerenderer.SetPosition(0, obje1.position);
        linerenderer.SetWidth(0.45f, 0.45f);
       dist =  Vector3.Distance(obje1.position, obje2.position);
    }
    // Update is called once per frame
    void Update () {
        linerenderer.SetPosition(1, obje2.position);

       

        RaycastHit Delik;
        if (Physics.Linecast(obje1.transform.position, obje2.transform.position, out Delik)  )
        {
            Debug.Log(Delik.collider.gameObject.name);
        }
        Debug.DrawLine(obje1.transform.position, obje2.transform.position , Color.magenta);
	}
}
