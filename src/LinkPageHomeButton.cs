/*
 * Back button for the link sub page. A tap or Escape disables its collider, shrinks the button,
 * then springs it to 0.7 scale. When the tween finishes, it opens the main link page, shows the
 * intro page and closes the sub page.
 */
using UnityEngine;
using DG.Tweening;

public class LinkPageHomeButton : BackInterSuper
{
    public LinkPageMain _LinkPageMain;
    public GameObject IntroPage;
    // Use this for initialization
    void Start()
    {
        StageInteractivePosition.positionChg_TR3(this.transform, 1f);
    }
    public void open()
    {
        GetComponent<Collider2D>().enabled = true;
    }
    public void pause()
    {
        GetComponent<Collider2D>().enabled = false;
    }
    void OnMouseDown()
    {
        Info.snd.addEff("bubble_a");
        // The collider is turned off before the tween, so repeated taps cannot start it twice;
        // back checks the same collider, which makes Escape do nothing while paused or
        // mid-animation.
        GetComponent<Collider2D>().enabled = false;
        ScaleUtil.setScale(this.transform, 0.6f, 0.6f, 9999);
        GetComponentInParent<LinkPageSub>().disAbleLinkPageSub();
        this.transform.DOScale(0.7f, 0.2f).SetEase(Ease.OutBack).OnComplete(()=> {
          _LinkPageMain.open();
          IntroPage.SetActive(true);
          GetComponentInParent<LinkPageSub>().close();
        });
    }
    public override void back()
    {
        if (GetComponent<Collider2D>().enabled)
        {
            OnMouseDown();
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }
    }
}
