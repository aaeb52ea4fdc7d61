/*
 * Tap-to-break object: every crackTryIndex taps advance brokenStep and swap which child sprite is
 * shown, and reaching brokenStepTotal reports a success to the parent GameInterface. Callers can
 * switch variants by calling mosSetup or nailSetup before Start. mosSetup skips the Hammer and
 * randomizes scale and animation timing. nailSetup starts at a random step and lowers the object
 * by a fixed offset per step. Start runs nextAct once so the child matching the starting step is
 * visible.
 */
using UnityEngine;
using DG.Tweening;


public class CrackObject_39 : MonoBehaviour
{

    public int currentTouchIndex;                           //현재 터치 횟수 기록
    public int crackTryIndex = 3;                           //현재 쓸 터치횟수
    public int brokenStep = 0;                              //현재 깨진 상태
    public int brokenStepTotal = 3;                         //총 깨진 상태, 즉 깨짐성공
    private Hammer hammer;
    bool isMos = false;

    private void OnMouseDown()
    {
        touch();
    }
    public void mosSetup()
    {
        isMos = true;
        // Either mirrors horizontally at a magnitude between 0.8 and 1, or scales uniformly into
        // the 0.7 to 1 range instantly.
        if (Random.Range(0f, 1f) < 0.5f)
        {
            float scale = -Random.Range(1f, 0.8f);
            ScaleUtil.setScale(transform, scale, -scale);
        }
        else
        {
            transform.DOScale(Random.Range(1f, 0.7f), 0);
        }

        Invoke("mosAniPlay", Random.Range(0f, 1f));
    }
    void mosAniPlay()
    {
        // Groups siblings in fives for the animation index, e.g. sibling 7 uses animation 1.
        int aniIndex = transform.GetSiblingIndex() / 5;
        SpineUtil.setAnimationIndex(GetComponentInChildren<SkeletonAnimation>(), aniIndex, true);
    }
    /// <summary>
    /// Downward offsets indexed by brokenStep, so brokenStep must stay within 0 to 3; defaultY of
    /// 999 marks that nailSetup has not run.
    /// </summary>
    float[] nailPositionY = new float[4] { 0, -0.83f, -1.65f, -3f };
    float defaultY = 999f;
    public void nailSetup()
    {
        defaultY = transform.position.y;
        // Integer Random.Range excludes 3, so nails start at step 0, 1 or 2; only nextAct switches
        // the visible child.
        brokenStep = Random.Range(0, 3);
        nailPosition();
    }
    void nailPosition()
    {
        PositionUtil.setPosition(transform, 9999, defaultY + nailPositionY[brokenStep]);
    }
    public void touch()
    {
        currentTouchIndex++;
        transform.DOKill();
        transform.DOScale(1.1f, 0).SetEase(Ease.OutBack).SetDelay(0.02f);
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).SetDelay(0.15f);

        // With the defaults of 3 and 3, an object starting at step 0 breaks fully on the ninth
        // tap, since the counter resets at each step.
        if (currentTouchIndex == crackTryIndex)
        {
            brokenStep++;
            currentTouchIndex = 0;
            nextAct();
            GetComponentInParent<SoundInter>().playoversucc();
        }
        if (!isMos)
            hammer.act(transform);

        if (brokenStep == brokenStepTotal)
        {
            succ();
            GetComponent<PolygonCollider2D>().enabled = false;

            if (isMos)
            {

                transform.GetChild(1).GetComponent<SpriteRenderer>().material.DOFade(0, 0.4f).SetDelay(0.3f);
            }
        }
        Transform effect = (Transform)Instantiate(Info.crackEff, transform.position, Quaternion.identity);
    }
    public void nextAct()
    {
        foreach (Transform trans in this.transform)
        {
            trans.gameObject.SetActive(false);
        }
        // Needs at least brokenStep + 1 children, because the matching child is activated after
        // all are hidden.
        this.transform.GetChild(brokenStep).gameObject.SetActive(true);
        if (defaultY != 999)
        {
            nailPosition();
        }
    }
    void Start()
    {
        StageInteractivePosition.positionChg_TR2(this.transform);
        if (!isMos)
        {
            hammer = transform.parent.GetComponentInChildren<Hammer>();
        }
        nextAct();
    }
    void succ()
    {
        this.enabled = false;
        GetComponentInParent<GameInterface>().succIntAdd();
        if (GetComponentInParent<GameInterface>().gameIndex == 40)
        {
            EffectCtrl.star2(new Vector3(transform.position.x, transform.position.y));
        }

        if (GetComponentInParent<GameInterface>().currentSuccInt == GetComponentInParent<GameInterface>().SuccIndex)
        {
            EffectCtrl.starFin(Vector3.zero);
        }
    }
}
