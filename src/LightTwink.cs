/*
 * Flickers a light off and on at random 0.02 to 0.08 s intervals for 0.1 to 0.3 s when a higher
 * game step arrives, then leaves it hidden.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class LightTwink : MonoBehaviour
{
    int gamestep =0;
    public void twink(int _gamestep)
    {
        if (gamestep < _gamestep)
        {
            CancelInvoke();
            gamestep = _gamestep;
            Invoke("twinkend", UnityEngine.Random.Range(0.1f, 0.3f));
            twinkInvoke();
            SoundCtrlPre.succstep_play();
        }
    }
    public void twinkend()
    {
        // CancelInvoke stops the pending twinkInvoke, so the object stays inactive.
        CancelInvoke();
        gameObject.SetActive(false);
    }
    void twinkInvoke()
    {
        Invoke("twinkInvoke", UnityEngine.Random.Range(0.02f, 0.08f));
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
