/*
 * Fades the splash sprite in from black. Two seconds later it fades the sprite out, starts the
 * video and begins loading the next scene additively. Activation is held back until loadenAble
 * runs 4 s after loading starts, while the coroutine polls the load each frame until it is done.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using RenderHeads.Media.AVProVideo;

public class IntroSplash : MonoBehaviour {
    public MediaPlayer player;

    private AsyncOperation async;

	
    void Awake()
    {
        GetComponent<SpriteRenderer>().material.DOColor(new Color(0, 0, 0), 0);
    }
	// Use this for initialization
	void Start () {
        GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0.3f).SetDelay(0.1f);
        GetComponent<SpriteRenderer>().material.DOFade(0, 0.3f).SetDelay(2).OnStart(playMOV);

	}

    void playMOV()
    {
        player.Play();
        loadNext();
    }

    IEnumerator loadCoroutine()
    {

        while (!async.isDone)
        {

            // Unity's progress stops at 0.9 while activation is held, so this is true only while
            // the load waits.
            if (async.progress == 0.9f)
            {

                loadComplete();

            }

            yield return null;
        }

        if (async.allowSceneActivation) async = null;
    }


    void loadNext()
    {
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("2_TobiLite", UnityEngine.SceneManagement.LoadSceneMode.Additive);

        // While this is false the scene loads but stays inactive, so isDone stays false.
        async.allowSceneActivation = false;

        StartCoroutine(loadCoroutine());
        Invoke("loadenAble", 4f);
    }

    void loadenAble()
    {

        async.allowSceneActivation = true;
    }

    void loadComplete()
    {

        if (!async.allowSceneActivation)
            return;
    }

    void OnDestroy()
    {

        player.CloseVideo();
    }
	
}
