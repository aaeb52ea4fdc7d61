/*
 * Title screen start button. Start hides the games, GUI and ending, then loops a blink between two
 * children every 0.2 s, a pulsing button scale and a breathing title. A click stops these loops,
 * plays a pop and tips the panel away, and 0.7 s later StartScene hides the title and restarts the
 * game GUI. open returns to the title by rotating the panel back in and re-running Start.
 * isIntroBool is true while the title shows and gates the Escape quit.
 */
using UnityEngine;
using DG.Tweening;

public class IntroStartButton : MonoBehaviour {
    public GameObject endingScene;
    public GameObject promotionpage;
    public bool isIntroBool = true;
    private bool viewAble;
    public Transform titleTran;

    private int scaleAdd = 1;

    public void Start()
    {
        Info.allGames.gameObject.SetActive(false);
        Info.GuiMain.gameObject.SetActive(false);
        endingScene.SetActive(false);
        InvokeRepeating("standby", 0.2f, 0.2f);
        standbyScale();
        titleTranTween();
        Invoke("delaySound", 0.1f);
    }

    public void open()
    {
        isIntroBool = true;
        Info.allGames.gameEnd();
        transform.parent.DOKill(false);
        transform.parent.gameObject.SetActive(true);
        transform.parent.eulerAngles = new Vector3(60.0f, 0.0f);
        transform.parent.DORotate(new Vector3(0.0f, 0.0f), 1f).SetEase(Ease.OutBack).OnComplete(delegate()
        {
            promotionpage.GetComponent<LinkPageMain>().open();
        });
        Start();
    }

    void delaySound()
    {
        Info.snd.playBGM("bgm_b");
    }

    void titleTranTween()
    {
        titleTran.DOScale(1.45f, 0.8f).SetEase(Ease.Linear);
        // Both tweens start together. The second, delayed 0.8 s, takes over and restarts the loop
        // when it completes.
        titleTran.DOScale(1.5f,0.8f).SetEase(Ease.Linear).SetDelay(0.8f).OnComplete(titleTranTween);
    }

    void standbyScale()
    {
        // scaleAdd flips between 1 and -1, so the targets alternate between 1.37 and 1.23, and
        // each 0.3 s tween starts the next one.
        transform.DOScale(1.3f + (scaleAdd * 0.07f), 0.3f).OnComplete(standbyScale);
        scaleAdd = -scaleAdd;
    }

    void standby()
    {
        // Shows child 0 and child 1 in turn, so the button blinks.
        transform.GetChild(0).gameObject.SetActive(viewAble);
        transform.GetChild(1).gameObject.SetActive(!viewAble);
        viewAble = !viewAble;
    }

    void OnMouseDown()
    {
        // CancelInvoke stops the blink, and DOKill stops the self-restarting scale loop, which
        // would otherwise never end.
        CancelInvoke();

        transform.DOKill(false);

        ScaleUtil.setScale(transform, 1.0f, 1.0f);
        transform.DOScale(1.5f, 0.4f).SetEase(Ease.OutElastic);

        titleTran.DOKill(false);
        ScaleUtil.setScale(titleTran, 1.45f, 1.45f);
        titleTran.DOScale(1.5f, 0.5f).SetEase(Ease.OutElastic).SetDelay(0.15f);
        Info.snd.addEff("success_b");
        Invoke("StartScene", 0.7f);

        // The panel tips away while StartScene is pending, and open later rotates it back from 60
        // degrees.
        transform.parent.DORotate(new Vector3(130.0f, 0.0f), 1f).SetEase(Ease.InBack);

        promotionpage.SetActive(false);
    }

    void StartScene()
    {
        isIntroBool = false;
        transform.parent.gameObject.SetActive(false);
        Info.allGames.gameObject.SetActive(true);
        Info.GuiMain.gameObject.SetActive(true);
        Info.GuiMain.gamereStart();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Info.GuiMain.homeButton.intro.isIntroBool == true)
        {
            Debug.Log("quit!!!!!!!!!!!!!!!");
            Application.Quit();
        }
    }

}
