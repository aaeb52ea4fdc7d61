/*
 * A drag piece that works in world space and aims at a hidden GameObject slot. Coming near the
 * slot shows it as a preview and turns the piece to the slot parent's angle, and moving away hides
 * the slot again. Dropping while near plays a success sound and reparents the piece under the
 * slot's parent on top of the slot. It then flashes the piece, reports Succ to this object's own
 * ObjSuper, and hides the slot and the parent's third child. Any other drop returns the piece home
 * with a failure sound, and a SoundInter must sit on this object or an ancestor.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_01 : TouchObj
{
    public Vector3 defaultPosition, tScale = new Vector3(1.7f, 1.7f, 1.7f), dScale = new Vector3(1.5f, 1.5f, 1.5f);
    Vector3 defaultRotation;
    Renderer rend;
    public float addtScale;
    string defaultLayer; int defaultLayerInt;

    public GameObject targetObject;
    Color defaultColor;

    public float rotationGap;
    float distance = 20;
    public float activeGap = 3.5f;
    bool over;

    public float addLocalRotationZ;

    public int addMinus = 1;

    void Awake()
    {
        // The return value is ignored here; the world position is read after the call.
        StageInteractivePosition.positionChg_TR2(transform);
        defaultPosition = transform.position;
        defaultRotation = transform.eulerAngles;

        // The current local scale overwrites the field initializer, so a failed drop shrinks the
        // piece back to its own size.
        dScale = transform.localScale;

        rend = transform.GetComponent<Renderer>();
        defaultLayer = rend.sortingLayerName;
        defaultLayerInt = rend.sortingOrder;
    }

    void Start()
    {
        rotationGap = Mathf.Abs(defaultRotation.z - targetObject.transform.eulerAngles.z) % 360;
        transform.position = defaultPosition * Random.Range(1.2f, 1.5f);

        float startGap = Random.Range(0.02f, 0.5f);
        transform.DOMove(defaultPosition, 0.4f).SetEase(Ease.OutBack).SetDelay(startGap).OnStart(onStart);

        gameObject.SetActive(false);
        // The slot stays hidden until the piece first comes near it.
        targetObject.SetActive(false);
    }

    void onStart()
    {
        this.gameObject.SetActive(true);
        // The colour is read when the piece appears, so the success flash fades back to it.
        defaultColor = GetComponent<SpriteRenderer>().material.color;
    }

    public override void onDowns()
    {
        DOTween.Kill(transform);
        transform.DOScale(tScale, 0.7f).SetEase(Ease.OutElastic);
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
                over = false;
                transform.DOKill();
                transform.DOMove(defaultPosition, 0.5f).SetEase(Ease.OutBack).OnComplete(resetPosi);
                rend.sortingOrder = 998;
                transform.DOScale(dScale, 0.3f);
                transform.DORotate(defaultRotation, 0.3f);
                GetComponentInParent<SoundInter>().playoverfail();
            }
            else
            {
                GetComponentInParent<SoundInter>().playoversucc();
                activate = false;
                transform.DOKill();

                // The world z is set to the slot parent's angle plus addLocalRotationZ, which
                // matches the tilt chkDistance used while hovering.
                transform.eulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y, targetObject.transform.parent.eulerAngles.z + addLocalRotationZ);

                // The piece is reparented first, so the slot's localPosition is in the same space
                // as this piece's DOLocalMove.
                transform.parent = targetObject.transform.parent;
                transform.DOLocalMove(targetObject.transform.localPosition, 0.1f);
                // The final scale is uniform 1 + addtScale; for example, 0.2 gives 1.2 on every
                // axis.
                transform.DOScale(1 + addtScale, 0.1f).SetEase(Ease.InBack).SetDelay(0.05f).OnComplete(resetPosi);
                // After 0.2 s, the colour jumps to an over-bright value and fades back to
                // defaultColor over 0.3 s.
                GetComponent<SpriteRenderer>().material.DOColor(new Color(5,5,5,1),0).SetDelay(0.2f);
                GetComponent<SpriteRenderer>().material.DOColor(defaultColor, 0.3f).SetDelay(0.2f);
                GetComponent<ObjSuper>().Succ(targetObject);
                targetObject.SetActive(false);
                // The slot's parent must have at least three children.
                targetObject.transform.parent.GetChild(2).gameObject.SetActive(false);
            }
        }
    }

    void resetPosi()
    {
        this.rend.sortingLayerName = defaultLayer;
        this.rend.sortingOrder = defaultLayerInt;
    }

    void chkDistance()
    {
        // This uses world positions, unlike ObjectDrag's local distance. Leaving the close state
        // again needs 1.3 × activeGap.
        distance = Distance.Between2DPosition(targetObject.transform, transform);
        if (distance < activeGap)
        {
            if (!over)
            {
                over = true;
                transform.DORotate(new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, targetObject.transform.parent.eulerAngles.z+addLocalRotationZ), 0.15f).SetEase(Ease.OutBack);
                targetObject.SetActive(true);
                Info.snd.addEff("slot_j_slot_j_d");
            }           
        }
        else if (distance > activeGap * 1.3f)
        {
            if (over)
            {
                over = false;
                transform.DORotate(defaultRotation, 0.3f).SetEase(Ease.OutBack);
                targetObject.SetActive(false);
            }
        }
    }
}
