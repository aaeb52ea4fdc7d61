/*
 * Flashing button that starts the TramTobi jump when it is tapped low enough.
 */
using UnityEngine;
using DG.Tweening;

public class TramButton : MonoBehaviour {

    TramTobi tobi;

    void Awake () {
        tobi = transform.parent.GetComponentInChildren<TramTobi>();
    }
    void Start () {
        twinkStart();
	}
    bool enable;
    /// <summary>
    /// Flashes bright, then fades to white over 0.2 s after 0.05 s and restarts itself on
    /// completion, so it blinks until DOKill stops it.
    /// </summary>
    public void twinkStart(){
        enable = true;
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<SpriteRenderer>().material.DOColor(new Color(2,2,2,1),0);
        GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1,1),0.2f).SetDelay(0.05f).OnComplete(twinkStart);

    }

    void OnMouseDown(){
        if(enable){
            // Taps count only below y 0.25; the button then stays off for 2 s.
            if(transform.position.y<0.25f){
                enable = false;
                transform.GetChild(0).gameObject.SetActive(true);
                GetComponent<SpriteRenderer>().material.DOKill(false);
                GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1,1),0);

                Invoke("twinkStart", 2f);
                tobi.dummStart();
            }
        }
    }

}
