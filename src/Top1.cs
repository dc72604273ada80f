/*
 * Runs on a ball once it is pinned to the spinning centre. Each frame it stretches a LineRenderer
 * from the centre to the ball. While the ball overlaps another "alltops" ball, it stops the
 * rotation and flags the round as failed for OrtaDonen.Update.
 */
using UnityEngine;

public class Top1 : MonoBehaviour
{
    LineRenderer linerenderer;
    float dist;
    public Transform OrtaDonenSeyinOrtasi;

    void Start()
    {
        // The line's start is fixed here at the centre's position when the script is enabled; only
        // the end follows the ball.
        dist = Vector3.Distance(OrtaDonenSeyinOrtasi.position, transform.position);
        linerenderer = GetComponent<LineRenderer>();
        linerenderer.SetPosition(0, OrtaDonenSeyinOrtasi.position);
        linerenderer.SetWidth(0.05f, 0.05f);

    }

    void OnTriggerStay2D(Collider2D carpanobje)
    {
        if (carpanobje.gameObject.tag == "alltops")
        {
            OrtaDonen.dön = false;
            OrtaDonen.kirmiziArkaplan = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        linerenderer.SetPosition(1, transform.position);



        RaycastHit Delik;
        if (Physics.Linecast(OrtaDonenSeyinOrtasi.transform.position, transform.position, out Delik))
        {
        }
        Debug.DrawLine(OrtaDonenSeyinOrtasi.transform.position, transform.position, Color.blue);

    }
}
