/*
 * A base class for drag pieces, with virtual hooks. It has the same fly-in intro and the same
 * return on a failed drop as the other drag classes. Here onMoves is empty and chkDistance only
 * toggles over and plays a sound, so a subclass must call chkDistance for a drop to count. A drop
 * while over moves the piece onto the target, calls succ, and schedules matchEnd after 0.1 s.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDragInter : TouchObj
{
    public Vector3 defaultPosition, defaultRotation;
    /// <summary>
    /// These are scalars. X takes dScale and Y takes its absolute value, so -1.5 gives the scale
    /// (-1.5, 1.5, 0), which mirrors the piece horizontally while keeping it upright.
    /// </summary>
    public float tScale = 1.7f, dScale = 1.5f;
    public Renderer rend;
    public string defaultLayer; public int defaultLayerInt;

    public bool horizontal;

    public Transform targetObject;
    Vector3 offset, scrSpace;

    Vector3 dVector;

    public float rotationGap;
    public float distance = 20, activeGap = 3.5f;
    public bool over;

    public int addMinus = 1;

    public virtual void Awake()
    {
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

    public virtual void Start()
    {
        transform.localPosition = defaultPosition * Random.Range(1.2f, 1.5f);

        float startGap = Random.Range(0, 0.5f);
        // onComplete and onStart are virtual, so subclasses can hook the end of the intro and the
        // moment it reappears.
        transform.DOLocalMove(defaultPosition, 0.4f).SetEase(Ease.OutBack).SetDelay(startGap).OnStart(onStart).OnComplete(onComplete);

        transform.DOScale(new Vector3(dScale, Mathf.Abs(dScale)), 0);

        gameObject.SetActive(false);
    }

    public virtual void onComplete()
    {

    }

    public virtual void onStart()
    {
        this.gameObject.SetActive(true);
    }

    public override void onDowns()
    {
        if (rend != null)
        {
            rend.sortingLayerName = Info.Sort_GUI;
            rend.sortingOrder = 999;
        }
        EffectCtrl.mouseDown(curScreenSpace);
    }

    public override void onMoves()
    {
        
    }

    public override void onUps()
    {
        up();
    }

    void up()
    {
        if (activate)
        {
            // Unlike ObjectDrag, the return does not kill running tweens or re-enable any target.
            if (!over)
            {
                transform.DOLocalMove(defaultPosition, 0.35f).OnComplete(resetPosi);
                if (rend != null)
                {
                    rend.sortingOrder = 998;
                }
                transform.DOScale(new Vector3(dScale, Mathf.Abs(dScale)), 0.3f);
                transform.DORotate(defaultRotation, 0.3f);

            }
            else
            {
                // Clearing activate makes any later release ignored.
                activate = false;
                

                Vector3 targetPosition = new Vector3(targetObject.transform.localPosition.x, targetObject.transform.localPosition.y, targetObject.transform.localPosition.z);
                transform.DOLocalMove(targetPosition, 0.15f);

                succ();

                // Invoke by name calls the most-derived matchEnd override.
                Invoke("matchEnd", 0.1f);
            }
        }
    }

    public virtual void succ()
    {
        Debug.Log("ObjectDragInter Success");
    }

    public virtual void matchEnd()
    {

    }
         
    public virtual void resetPosi()
    {
        if (rend != null)
        {
            this.rend.sortingLayerName = defaultLayer;
            this.rend.sortingOrder = defaultLayerInt;
        }
        
    }

    public virtual void chkDistance()
    {

        // targetObject is already a Transform here, so it is passed directly.
        distance = Distance.Between2DLocalPosition(targetObject, transform);
        if (distance < activeGap)
        {
            if (!over)
            {
                over = true;
                
                Info.snd.addEff("slot_j_slot_j_d");
            }
        }
        else if (distance > activeGap * 1.3f)
        {
            if (over)
            {
                over = false;                
            }
        }
    }        
}
