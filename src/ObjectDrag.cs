/*
 * A drag piece paired with another ObjectDrag as its target. It flies in from a scaled-out spot,
 * and while dragged it measures its local distance to the target, tilting and outlining the target
 * when close. If it is dropped while close, it reports Succ to the parent ObjSuper and both
 * objects are destroyed. If it is dropped elsewhere, it tweens back home and restores its sorting.
 * Entering the close zone uses activeGap, while leaving it needs 1.3 times that distance.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag : TouchObj
{
    public Vector3 defaultPosition, tScale = new Vector3(1.7f, 1.7f, 1.7f), dScale = new Vector3(1.5f, 1.5f, 1.5f);
    Vector3 defaultRotation;
    Renderer rend;
    string defaultLayer; int defaultLayerInt;

    public ObjectDrag targetObject;
    Vector3 dVector;

    public float rotationGap;
    float distance = 20, activeGap = 3.5f;
    bool over;

    public int addMinus = 1;
    
    void Awake()
    {
        // The value returned here is used as a local position from then on.
        defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
        defaultRotation = transform.localEulerAngles;

        rend = transform.GetComponent<Renderer>();
            defaultLayer = rend.sortingLayerName;
            defaultLayerInt = rend.sortingOrder;
  
    }

    void resetPosition()
    {
        transform.localPosition = defaultPosition;
    }

    void Start()
    {        
        rotationGap = Mathf.Abs(defaultRotation.z - targetObject.transform.localEulerAngles.z) % 360;
        // The start point is defaultPosition scaled by 1.2 to 1.5; for example, (2, 1, 0) × 1.4
        // gives (2.8, 1.4, 0), so the piece flies inward from farther out.
        transform.localPosition = defaultPosition * Random.Range(1.2f, 1.5f);

        float startGap = Random.Range(0, 0.5f);
        transform.DOLocalMove(defaultPosition, 0.4f).SetEase(Ease.OutBack).SetDelay(startGap).OnStart(onStart);

        // The piece is hidden at once, and the tween's OnStart callback shows it again when its
        // random delay of up to 0.5 s ends.
        gameObject.SetActive(false);
    }

    void onStart()
    {
        this.gameObject.SetActive(true);
    }

    public override void onDowns()
    {
        // The target cannot be dragged while this piece is held; a failed drop turns it back on.
        targetObject.activate = false;

        // Stops the intro or return tweens so they do not fight the drag.
        DOTween.Kill(transform);
        transform.DOScale(tScale, 0.7f).SetEase(Ease.OutElastic);

        // The piece is drawn above everything while dragged. A failed drop uses order 998 until
        // resetPosi restores the saved layer and order.
        rend.sortingLayerName = Info.Sort_GUI;
        rend.sortingOrder = 999;
        EffectCtrl.mouseDown(curScreenSpace);
    }

    public override void onMoves()
    {
        chkDistance();
    }

    public override void onUps()
    {
        if (activate)
        {
            if (!over)
            {              

                targetObject.activate = true;
                over = false;
                transform.DOKill();
                transform.DOLocalMove(defaultPosition, 0.5f).SetEase(Ease.OutBack).OnComplete(resetPosi);
                rend.sortingOrder = 998;
                transform.DOScale(dScale, 0.3f);
                transform.DORotate(defaultRotation, 0.3f);
            }
            else
            {                
                activate = false;
                transform.DOKill();

                Vector3 targetPosition = new Vector3(targetObject.transform.localPosition.x, targetObject.transform.localPosition.y + 0.15f, targetObject.transform.localPosition.z);
                transform.DOLocalMove(targetPosition, 0.15f);
                transform.DOScale(dScale * 1.2f, 0.1f).SetEase(Ease.InBack).SetDelay(0.1f);
                targetObject.transform.DOScale(dScale * 1.2f, 0.1f).SetEase(Ease.InBack).SetDelay(0.1f);

                // Removes the outline that chkDistance added before the target is destroyed.
                Destroy(targetObject.gameObject.GetComponent<_2dxFX_Outline>());

                transform.parent.GetComponent<ObjSuper>().Succ(targetObject.gameObject);
                // Both objects are destroyed after 0.1 s, which lets the snap move and scale
                // tweens start first.
                Invoke("matchEnd", 0.1f);
                
            }
        }
    }

    void matchEnd()
    {
        Destroy(targetObject.gameObject);        
        Destroy(gameObject);
    }

    void resetPosi()
    {
        this.rend.sortingLayerName = defaultLayer;
        this.rend.sortingOrder = defaultLayerInt;
    }

    void chkDistance()
    {

        distance = Distance.Between2DLocalPosition(targetObject.transform, transform);
        // With activeGap 3.5, the piece enters the close state below 3.5 and leaves it only above
        // 4.55, so nothing toggles between those values and the outline does not flicker.
        if (distance < activeGap)
        {
            if (!over)
            {
                over = true;
                transform.DORotate(new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, targetObject.transform.localEulerAngles.z + 5), 0.15f).SetEase(Ease.OutBack);

                // The over flag ensures the outline and sound are added once per entry.
                targetObject.gameObject.AddComponent<_2dxFX_Outline>();
                Info.snd.addEff("slot_j_slot_j_d");
            }
        }
        else if (distance > activeGap * 1.3f)
        {
            if (over)
            {
                over = false;
                transform.DORotate(defaultRotation, 0.3f).SetEase(Ease.OutBack);

                Destroy(targetObject.gameObject.GetComponent<_2dxFX_Outline>());        
            }
        }
    }
}
