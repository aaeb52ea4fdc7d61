/*
 * Handles dragging a brush over teeth and virus groups. Pressing shows the brush, and a coroutine
 * moves it to the pointer each frame while the left button is held, checking its distance to every
 * remaining tooth and virus. Nearby targets get clearDown calls. Teeth report back through
 * clearTooth and virus groups through clearVirus. Once no teeth remain, the brush fades out and
 * the shine object appears. VirusAni is a Teeth_23 variant that plays a random animation and
 * shrinks in steps as it is brushed.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class ToothBrushing : MonoBehaviour
{
    public Transform Brush;
    public Transform bubbprefeb;
    Animator brushAni;
    public Transform[] list;
    public GameObject shine;
    Transform[] aniList = new Transform[5];
    float activeGap = 3f;


    bool isbubb = false;
    void Awake()
    {
        brushAni = Brush.GetComponent<Animator>();
        Brush.gameObject.SetActive(false);

        for (int i = 0; i < 5; i++)
        {
            // Virus groups are the parent's children at indices 15 to 19, each holding a VirusAni
            // somewhere below it.
            aniList[i] = transform.parent.GetChild(15 + i);
        }
        Brush.GetComponent<CircleCollider2D>().enabled = false;
    }
    private void OnMouseUp()
    {
        CancelInvoke();
        Brush.GetComponentInChildren<SpriteRenderer>().material.DOKill(false);
        Brush.GetComponentInChildren<SpriteRenderer>().material.DOFade(0, 0.5f);
        Brush.GetComponent<CircleCollider2D>().enabled = false;
    }
    IEnumerator OnMouseDown()
    {
        Debug.Log("onMouseDown");
        Brush.gameObject.SetActive(true);
        Brush.GetComponentInChildren<SpriteRenderer>().material.DOKill(false);
        Brush.GetComponentInChildren<SpriteRenderer>().material.DOFade(1, 0.1f);
        // Keeps the brush's screen depth so pointer positions convert back to world space at the
        // same distance.
        Vector3 scrSpace = Camera.main.WorldToScreenPoint(Brush.position);
        GetComponentInParent<SoundInter>().playdown();

        Brush.GetComponent<CircleCollider2D>().enabled = true;
        while (Input.GetMouseButton(0))
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace);
            Brush.position = curPosition;
            chkTeeth();


            yield return null;
        }

    }
    void Start()
    {
        Invoke("reBubb", 2f);
    }

    public void addBubb()
    {
        // Throttles bubbles to one per 0.25 s; the flag stays set until reBubb runs.
        if (!isbubb)
        {
            Transform bubble = Instantiate(bubbprefeb, Brush.position, Quaternion.identity);
            bubble.parent = transform.parent;
            bubble.transform.Rotate(new Vector3(0f, 180f));
            isbubb = true;
            Invoke("reBubb", 0.25f);
        }
    }
    void reBubb()
    {
        isbubb = false;
    }

    void chkTeeth()
    {
        float dis = 0f;
        foreach (Transform tr in list)
        {
            dis = Distance.Between2DLocalPosition(Brush, tr);
            // Both checks use local positions and a 3-unit radius and run every frame the button
            // is held, so clearDown is called once per frame for each nearby target.
            if (dis < activeGap)
            {
                tr.GetComponent<Teeth_23>().clearDown();
            }
        }

        foreach (Transform tr in aniList)
        {
            dis = Distance.Between2DLocalPosition(Brush, tr);
            if (dis < activeGap)
            {
                tr.GetComponentInChildren<VirusAni>().clearDown();
            }
        }
    }
    public void clearTooth(Transform target)
    {
        list = ArrUtil.removeElementTransform(list, target);
        // Virus groups do not gate completion; only the tooth list must empty.
        if (list.Length == 0)
        {
            this.enabled = false;
            Brush.GetComponent<CircleCollider2D>().enabled = false;
            Brush.GetComponentInChildren<SpriteRenderer>().material.DOKill(false);
            Brush.GetComponentInChildren<SpriteRenderer>().material.DOFade(0, 0.8f);
            shine.SetActive(true);

        }
    }
    public void clearVirus(Transform target)
    {
        aniList = ArrUtil.removeElementTransform(aniList, target);
    }
}

public class VirusAni : Teeth_23
{
    Animator ani;
    private void Awake()
    {
        ani = GetComponent<Animator>();
        // Held frozen until aniSelect runs, which Start schedules 1 to 10 s later.
        ani.speed = 0;
    }
    private void Start()
    {
        // clearDown adds 0.07 per call, so about 25 calls reach 1.7 and complete one step.
        timeLimit = 1.7f;
        nextAni();
    }
    public override void clearDown()
    {
        time += 0.07f;
        if (time >= timeLimit)
        {
            currentStep++;
            time = 0;
            if (currentStep == gameStep)
            {
                transform.DOKill();
                transform.DOScale(0, 0.1f);
                // Reports the group object, which is the entry held in aniList, to the
                // ToothBrushing found among its grandparent's descendants.
                transform.parent.parent.GetComponentInChildren<ToothBrushing>().clearVirus(transform.parent);
            }
            else
            {
                transform.DOKill();
                // Shrinks by 0.1 per step, e.g. scale 0.8 after two steps, until the last step
                // removes it.
                transform.DOScale(1 - (currentStep * 0.1f), 0.1f);
            }
        }
    }
    public void nextAni()
    {
        Invoke("aniSelect", Random.Range(1f, 10f));
    }
    void aniSelect()
    {
        ani.speed = 1;
        // Clip bands are 0.2 wide and child bands 0.27 wide, both chosen from one chk; e.g. 0.3
        // picks virus2, child 1 and a flip.
        float chk = Random.Range(0f, 0.8f);
        if (chk < 0.2f)
        {
            ani.Play("virus1", -1, 0);
        }
        else if (chk < 0.4f)
        {
            ani.Play("virus2", -1, 0);
        }
        else if (chk < 0.6f)
        {
            ani.Play("virus3", -1, 0);
        }
        else if (chk < 0.8f)
        {
            ani.Play("virus4", -1, 0);
        }

        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        if (chk < 0.27f)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (chk < 0.54f)
        {
            transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (chk < 0.8f)
        {
            transform.GetChild(2).gameObject.SetActive(true);
        }

        if (chk < 0.4f)
        {
            ScaleUtil.setScale(transform, -transform.localScale.x);
        }
    }
}
