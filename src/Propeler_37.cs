/*
 * A drag-to-spin control. While the mouse is held, the object turns to follow the cursor's angle,
 * and each frame's absolute change in angle is added to a charge (bettery). Update lights step-bar
 * segments as the charge passes thresholds, and at the last one it clears active, adds a success
 * and plays a finish. Battery mode has five segments and a twinkling light. The default mode has
 * three segments and can blow a flower or fly an airplane away (isPropel).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Propeler_37 : ObjSuper
{
    float limitSpeed = 3f;
    float baseAngle;
    //プロペラ回転
    float bettery;
    public bool active = true;
    public bool isPropel;
    public bool isBettery;
    public bool isFlower;
    string sndName = "wheel_a";
    Transform StepBar;
    Transform[] flowerList;
    private SkeletonAnimation airPlane;
    DelionFlower flower;
    LightTwink lightTw;

    private void Awake()
    {
        flowerList = new Transform[transform.parent.GetChild(1).childCount];
        flower = transform.parent.GetComponentInChildren<DelionFlower>();
        for (int i = 0; i < flowerList.Length; i++)
        {
            flowerList[i] = transform.parent.GetChild(1).GetChild(i);

        }
    }

    void Start()
    {
        // Battery mode uses the parent's second child as the bar and takes the light from its
        // third child. The default mode uses the third child as the bar and activates it.
        if (isBettery)
        {
            StepBar = transform.parent.GetChild(1);
            lightTw = transform.parent.GetChild(2).GetComponentInChildren<LightTwink>();
        }else
        {
            StepBar = transform.parent.GetChild(2);
            StepBar.gameObject.SetActive(true);
        }
        if (isPropel)
        {
            airPlane = transform.parent.GetComponentInChildren<SkeletonAnimation>();
            // The airplane loops its second animation while charging; Update switches it to the
            // first when charging is complete.
            string aniName = airPlane.skeleton.data.Animations.Items[1].name;
            airPlane.state.SetAnimation(0, aniName, true);
        }
    }

    float speed;
    float ang;
    bool isUp;

    //ドラッグしているとき回転を取得
    IEnumerator OnMouseDown()
    {
        if (active)
        {
            isUp = false;
            Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
            pos = Input.mousePosition - pos;
            baseAngle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;
            // baseAngle is the cursor's angle relative to the object's current facing, so grabbing
            // does not make it jump. On the first frame, ang equals the existing rotation angle.
            baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
            if (isBettery)
            {
                Info.snd.addloopEff(sndName);
            }else
            {
                Info.snd.addloopEff("flutter");
            }

            while (Input.GetMouseButton(0) && active)
            {
                speed = ang;
                pos = Camera.main.WorldToScreenPoint(transform.position);
                pos = Input.mousePosition - pos;
                ang = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg - baseAngle;
                transform.rotation = Quaternion.AngleAxis(ang, Vector3.forward);
                // speed first holds last frame's ang and then becomes the degrees turned this
                // frame. For example, ang 30 then 45 gives speed 15 and adds 4.5 to bettery.
                speed = ang - speed;
                bettery += Mathf.Abs(speed) * 0.3f;

                // Unity runs an IEnumerator OnMouseDown as a coroutine. This resumes each frame
                // until the button is released or active turns false.
                yield return null;
            }
        }
    }

    void Update()
    {
        if (active)
        {
            if (!isBettery)
            {
                // All segments are hidden and then re-shown from the charge each frame, and
                // thresholds build up: a charge of 2500 shows the first two segments.
                StepBar.GetChild(0).gameObject.SetActive(false);
                StepBar.GetChild(1).gameObject.SetActive(false);
                StepBar.GetChild(2).gameObject.SetActive(false);

                if (bettery > 1000)
                {
                    // blow is called on every frame the charge stays above 1000, not just once.
                    if (isFlower)
                    {
                        flower.blow(1);
                    }
                    StepBar.GetChild(0).gameObject.SetActive(true);
                }
                if (bettery > 2000)
                {
                    if (isFlower)
                    {
                        flower.blow(2);
                    }
                    StepBar.GetChild(1).gameObject.SetActive(true);
                }
                if (bettery > 3000)
                {
                    if (isFlower)
                    {
                        flower.blowEnd(3);
                    }
                    StepBar.GetChild(2).gameObject.SetActive(true);
                    StepBar.DOScale(0, 0.5f).SetDelay(1).SetEase(Ease.InBack);
                    // Clearing active makes this finishing block run once and stops the drag loop.
                    // The bar shrinks to zero after 1 s.
                    active = false;
                    GetComponentInParent<GameInterface>().succIntAdd();
                    if (isPropel)
                    {
                        string aniName = airPlane.skeleton.data.Animations.Items[0].name;
                        airPlane.state.SetAnimation(0, aniName, true);
                        // Deactivating this object ends its own Update. The airplane then moves to
                        // (-18, 9) after 0.8 s.
                        gameObject.SetActive(false);
                        transform.parent.GetChild(3).gameObject.SetActive(false);
                        airPlane.transform.DOMove(new Vector3(-18f,9f), 2.5f).SetDelay(0.8f).SetEase(Ease.InBack);
                    }else
                    {
                        transform.GetChild(0).gameObject.SetActive(false);
                        transform.GetChild(1).gameObject.SetActive(true);
                    }
                    EffectCtrl.shineParticleBig(transform.position);
                }
            }
            else
            {
                StepBar.GetChild(0).gameObject.SetActive(false);
                StepBar.GetChild(1).gameObject.SetActive(false);
                StepBar.GetChild(2).gameObject.SetActive(false);
                StepBar.GetChild(3).gameObject.SetActive(false);
                StepBar.GetChild(4).gameObject.SetActive(false);
                // Battery thresholds step by 700. Past 2100, the loop sound used on the next press
                // becomes wheel_b.
                if (bettery > 700)
                {
                    StepBar.GetChild(0).gameObject.SetActive(true);
                    lightTw.twink(1);
                }
                if (bettery > 1400)
                {
                    StepBar.GetChild(1).gameObject.SetActive(true);
                    lightTw.twink(2);
                }
                if (bettery > 2100)
                {
                    sndName = "wheel_b";
                    StepBar.GetChild(2).gameObject.SetActive(true);
                    lightTw.twink(3);
                }
                if (bettery > 2800)
                {
                    StepBar.GetChild(3).gameObject.SetActive(true);
                    lightTw.twink(4);
                }
                if (bettery > 3500)
                {
                    lightTw.twinkend();
                    StepBar.GetChild(4).gameObject.SetActive(true);
                    active = false;
                    transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(1).gameObject.SetActive(true);
                    GetComponentInParent<GameInterface>().succIntAdd();
                    // The parent's third child is popped from scale 0 to 1.5.
                    transform.parent.GetChild(2).gameObject.SetActive(true);
                    transform.parent.GetChild(2).DOScale(0, 0);
                    transform.parent.GetChild(2).DOScale(1.5f, 0.2f).SetEase(Ease.OutBack);
                    Info.snd.addEff("collect_a");
                    EffectCtrl.shineParticleBig(transform.position);
                }

            }
        }
        else
        {
            // Once finished, the object keeps turning every frame at 80% of the last drag frame's
            // turn, with no decay.
            transform.Rotate(Vector3.forward, speed * 0.8f);
        }


        // After release while still active, the object coasts at the last turn and slows by 10%
        // per frame. The loop sound stops when speed drops below 5, which a negative,
        // counter-clockwise speed already is.
        if (isUp && active)
        {
            transform.Rotate(Vector3.forward, speed );

            speed *= 0.9f;
            if (speed < 5)
            {
                Info.snd.stoploopEff();
            }
        }

    }

    private void OnMouseUp()
    {
        isUp = true;
    }

    private void OnDestroy()
    {
        // Stops any loop sound still playing when this object is destroyed.
        Info.snd.stoploopEff();
    }

    void limitSpeedMinus()
    {
        limitSpeed -= 0.1f;
        if (limitSpeed < 0)
        {
            limitSpeed = 0;
        }
    }
}
