/*
 * Scrolls this object's main texture sideways through repeated moveX calls. Start begins the
 * repeat through PlayRun, and PauseRun cancels it.
 */
using UnityEngine;

public class BgOffset : MonoBehaviour
{
    float offset;

    public float addX = 0.02f;

    public float timeSpeed = 0.03f;

    // Use this for initialization
    void Start()
    {
        PlayRun();
    }

    void moveX()
    {
        offset += Time.deltaTime * addX;
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }

    public void PauseRun()
    {
        CancelInvoke();
    }

    public void PlayRun()
    {
        // The repeat runs every timeSpeed seconds, but each step is scaled by Time.deltaTime, the
        // last frame's length, not by the repeat interval.
        InvokeRepeating("moveX", 0f, timeSpeed);

    }
}
