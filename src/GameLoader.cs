/*
 * Loads each mini-game scene additively in the background and holds it unactivated until gameStart
 * or the intro path allows activation. The build index comes from the current trigger's sibling
 * order. Only one game scene is tracked at a time: newGameOpen closes the previous one first, and
 * gameClose unloads it and frees unused assets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class GameLoader : MonoBehaviour {
    // -99 while no game scene is loading or loaded.
    private int SceneIndex = -99;
    private AsyncOperation async;
    public void newGameOpen()
    {
        gameClose();
        // A trigger at sibling index 0 loads build index 2.
        SceneIndex = Info.currentTrigg.transform.GetSiblingIndex() + 2;
        async = SceneManager.LoadSceneAsync(SceneIndex, LoadSceneMode.Additive);
        async.allowSceneActivation = false;
        StopCoroutine("loadCoroutine");
        StartCoroutine("loadCoroutine");
    }
     IEnumerator loadCoroutine()
    {
        while(!async.isDone){
            // While allowSceneActivation is false, Unity holds progress at 0.9, so this marks a
            // fully loaded but inactive scene; it can fire on every frame until activation.
            if (async.progress == 0.9f)
            {
                loadComplete();
            }
        yield return null;
        }
        
    }
    public void gameStart()
    {
        async.allowSceneActivation = true;
    }
    /// <summary>
    /// In intro mode, a scene still on hold is activated instead of being closed.
    /// </summary>
    public void EndGamesnackTime()
    {
        if (Info.GuiMain.homeButton.intro.isIntroBool == true && async.allowSceneActivation==false)
        {
            async.allowSceneActivation = true;
        }
        else
            gameClose();

    }
    public void gameClose()
    {

        if (SceneIndex == -99)
            return;
        SceneManager.UnloadScene(SceneIndex);
        SceneIndex = -99;
        Resources.UnloadUnusedAssets();
    }
    void loadComplete()
    {
        if (Info.GuiMain.homeButton.intro.isIntroBool == true)
        {
            if(async!=null)
                 async.allowSceneActivation = true;
            
           // The close is deferred briefly, so activation is requested before the scene is
           // unloaded.
           Invoke("gameClose",0.01f);
        }
    }
}
