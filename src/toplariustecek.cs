/*
 * Each physics step, tests whether UpArrow is held while an "alltops" collider stays in this 2D
 * trigger.
 */
using UnityEngine;

public class toplariustecek : MonoBehaviour {

    void OnTriggerStay2D(Collider2D altcoliderecarpan)
    {
        if(altcoliderecarpan.gameObject.tag == "alltops" && Input.GetKey(KeyCode.UpArrow))
        {
        }
    }
    void Update()
    {
    }
}
