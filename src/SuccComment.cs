/*
 * Pops in from 0.3 to full scale. From 0.8 s it shrinks to 0.1 over 0.3 s and then destroys its
 * object.
 */
using UnityEngine;
using DG.Tweening;
public class SuccComment : MonoBehaviour
{
    void Start()
    {
        transform.localScale = new Vector3(0.3f,0.3f,0.3f);
        transform.DOScale(1f, 0.6f).SetEase(Ease.OutElastic);
        transform.DOScale(0.1f, 0.3f).SetDelay(0.8f).SetEase(Ease.InBack).OnComplete(removeThis);
    }
    void removeThis()
    {
        Destroy(this.gameObject);
    }
}
