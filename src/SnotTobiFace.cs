/*
 * Drives two Spine animations: a face under the first child and a body on the second. Each public
 * method sets the pair for one game state and shows or hides the face container to match.
 */
using System;
using UnityEngine;

public class SnotTobiFace : MonoBehaviour
{
    //とび太の下の子をとび太につける
    Transform tobiFaceContainer;
    SkeletonAnimation tobiFaceAni;
    SkeletonAnimation tobiBodyAni;
    // Use this for initialization
    void Awake()
    {
        tobiFaceContainer = transform.GetChild(0);
        tobiFaceAni = transform.GetChild(0).GetChild(0).GetComponentInChildren<SkeletonAnimation>();
        tobiBodyAni = transform.GetChild(1).GetComponent<SkeletonAnimation>();
    }

    //ゲームスタート
    public void onStart()
    {
        //全裸
        SpineUtil.setAnimationIndex(tobiBodyAni, 0, true);
        //目パチパチ
        SpineUtil.setAnimationIndex(tobiFaceAni, 7, true);
    }

    void coldStart()
    {
        //全裸
        SpineUtil.setAnimationIndex(tobiBodyAni, 0, true);
        //目パチパチ
        SpineUtil.setAnimationIndex(tobiFaceAni, 7, true);
    }

    //顔消える
    public void overFace()
    {
        // Hiding the face container leaves only the body animation visible.
        tobiFaceContainer.gameObject.SetActive(false);
        //恥ずかしい
        SpineUtil.setAnimationIndex(tobiBodyAni, 9, true);
    }

    //顔出る
    public void outFace()
    {
        //顔出す
        tobiFaceContainer.gameObject.SetActive(true);
        //全裸
        SpineUtil.setAnimationIndex(tobiBodyAni, 0, true);
        //目パチパチ
        SpineUtil.setAnimationIndex(tobiFaceAni, 7, true);
    }

    //成功
    public void succ()
    {
        tobiFaceContainer.gameObject.SetActive(true);
        //嬉しい
        SpineUtil.setAnimationIndex(tobiFaceAni, 6, true);
        //目パチパチ
        SpineUtil.DelayAnimationIndex(tobiFaceAni, 7, 1.8f, false);
        //裸
        SpineUtil.setAnimationIndex(tobiBodyAni, 0, true);
    }
    //ゲーム終了
    public void gameEnd()
    {
        tobiFaceContainer.gameObject.SetActive(false);
        //おにぎり＆レンジでチン
        SpineUtil.setAnimationIndex(tobiBodyAni, (UnityEngine.Random.Range(0, 2) + 2), true);
    }
}
