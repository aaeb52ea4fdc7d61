/*
 * Sends one object drifting away after a delay. Three independent tweens move local x to a random
 * -3 to 4, local y to 8 to 11 and z rotation to -5 to 5 degrees. Each tween has its own random
 * duration, so the motion stays uneven.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Delion : MonoBehaviour
{
    public void Flying(float _delay)
    {
        float toX = UnityEngine.Random.Range(-3f, 4f);
        float toY = UnityEngine.Random.Range(8f, 11f);
        float dirZ = UnityEngine.Random.Range(-5f, 5f);
        float posiTime = UnityEngine.Random.Range(1f, 5f);
        float posiYTime = UnityEngine.Random.Range(3f, 6f);
        float rotaTime = UnityEngine.Random.Range(3f, 5f);
        Vector3 rotaEnd = new Vector3(0f, 0f, dirZ);
        transform.DOLocalMoveX(toX, posiTime).SetEase(Ease.InOutSine).SetDelay(_delay);
        transform.DOLocalMoveY(toY, posiYTime).SetEase(Ease.InBack).SetDelay(_delay);
        transform.DORotate(rotaEnd, rotaTime, RotateMode.Fast).SetEase(Ease.OutElastic).SetDelay(_delay);

    }
}
