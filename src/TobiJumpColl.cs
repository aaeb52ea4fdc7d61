/*
 * A click disables the BoxCollider2D, calls tobi.next and plays a bounce sound; ready turns the
 * collider back on and stop turns it off.
 */
using UnityEngine;

public class TobiJumpColl : MonoBehaviour {
    public TobiJump_14 tobi;

    void Awake()
    {
    }

    void OnMouseDown()
    {
        // Disabling the collider first blocks further clicks until ready is called.
        GetComponent<BoxCollider2D>().enabled = false;
        tobi.next();
        Info.snd.addEff("bounce");
    }

    public void ready()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }

    public void stop()
    {
        GetComponent<BoxCollider2D>().enabled = false;
    }
}
