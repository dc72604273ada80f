/*
 * When an "alltops" ball enters this trigger on the frame the mouse button goes down, and
 * OrtaDonen.atesEdebilme allows it, the ball moves under Havuz, one unit up.
 */
using UnityEngine;

public class kodlar : MonoBehaviour {

    public Transform DonenSeyinOrtasi;
    public GameObject top1;
    public Transform Havuz;

    void OnTriggerEnter2D(Collider2D trigEden)
    {
        if (trigEden.gameObject.tag == "alltops" && OrtaDonen.atesEdebilme &&  Input.GetMouseButtonDown(0))
        {
            trigEden.transform.parent = Havuz.transform;
            trigEden.gameObject.transform.Translate(0, 1, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
