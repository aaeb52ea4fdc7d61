/*
 * Falling item that drops in fixed steps and wraps back to the top until caught, then snaps into
 * the catcher's stack; ForceDelete later clears only the ones never caught.
 */
using UnityEngine;
using DG.Tweening;

public class DishObj : MonoBehaviour
{

    float addY;
    public int listIndex;
    public int ObjIndex;

    bool isDestroy = true;

    public bool isMinusX;

    void Start()
    {
        addY = Random.Range(-0.1f, -0.2f);
        // Moves every 0.02 s, so an addY of -0.15 falls about 7.5 units per second.
        InvokeRepeating("down", 0, 0.02f);
        Info.snd.addEff("falling");
    }

    void down()
    {
        PositionUtil.addPosition(transform, 9999, addY);
        if (transform.position.y < -6.5f)
        {

            // Respawns at a random x above the view, with a slower speed range than the first
            // drop.
            PositionUtil.setPosition(transform, Random.Range(-6, 6f), 6.5f);
            addY = Random.Range(-0.05f, -0.1f);
            Info.snd.addEff("falling");
        }
    }
    public void catchObj(Transform _parent, int layerIndex, bool isLast = false)
    {
        CancelInvoke();
        // A brief over-bright tint, then a fade back to white, flashes the dish as it lands.
        GetComponent<SpriteRenderer>().material.DOColor(new Color(5f, 5f, 5f, 1f), 0f).SetDelay(0.1f);
        GetComponent<SpriteRenderer>().material.DOColor(new Color(1f, 1f, 1f, 1f), 0.3f).SetDelay(0.2f);
        transform.parent = _parent;
        Vector3 tV = _parent.GetChild(0).localPosition;
        if (isLast)
        {
            // The final piece sits 0.4 higher and ends at a larger scale than the others.
            tV = tV + new Vector3(0f, 0.4f);
        }
        transform.DOLocalMove(tV, 0.5f).SetEase(Ease.OutElastic).SetDelay(0.1f);

        ScaleUtil.setScale(transform, 1.7f, 1.7f);
        if (isLast)
        {
            transform.DOScale(1.4f, 0.3f).SetEase(Ease.OutBack).SetDelay(0.1f);
        }
        else
        {
            transform.DOScale(1.3f, 0.3f).SetEase(Ease.OutBack).SetDelay(0.1f);
        }

        isDestroy = false;
        transform.GetComponent<Renderer>().sortingOrder = layerIndex;
    }
    public void delete()
    {
        Destroy(gameObject);
    }
    public void ForceDelete()
    {
        if (isDestroy)
        {
            transform.DOScale(0, Random.Range(0.1f, 0.2f)).OnComplete(delete).SetDelay(Random.Range(0.1f, 0.2f));
        }
    }
}
