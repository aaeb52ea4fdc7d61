/*
 * Flashes a fire mark while water keeps hitting it. Each OnWaterEnter restarts a 0.1 s timeout.
 * The first hit starts the particles and a self-repeating loop of bright-to-normal colour tweens,
 * which waterCollEnd stops once the hits cease.
 */
using UnityEngine;
using DG.Tweening;

public class FireMark : MonoBehaviour
{
    public bool isLoop;
    bool isCollLoop;
    void markLoop()
    {
        GetComponent<SpriteRenderer>().material.DOColor(new Color(5, 5, 5), 0);
        GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0.1f).OnComplete(delegate { markLoop(); }).SetDelay(0.1f);
    }
    public void OnWaterEnter()
    {

        CancelInvoke();
        Invoke("waterCollEnd", 0.1f);

        if (!isLoop)
        {
            GetComponentInChildren<ParticleSystem>().Play();
            isLoop = true;
            markLoop();
        }
    }
    void waterCollEnd()
    {
        // Killing the material tweens breaks the markLoop chain before the colour is set back to
        // white.
        GetComponent<SpriteRenderer>().material.DOKill();
       Debug.Log("waterCollEndwaterCollEnd");
        GetComponentInChildren<ParticleSystem>().Stop();

        isLoop = false;
        GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0.0f);
    }
}
