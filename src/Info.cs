/*
 * Scene-wide hub. Awake copies the inspector-assigned game list, main GUI, effect prefabs and
 * sound controller into static fields, so other scripts reach them through Info without a
 * reference. Start then unloads the 0_Intro scene and unused assets. The statics hold these values
 * only after this Awake has run, and a second Info would overwrite them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Info : MonoBehaviour
{
    public static string Sort_GUI = "GUI";

    public static int allGameLength;
    public static GameAll allGames;
    public GameAll All_Games;

    public GUI_main GuiMain_;
    public static GUI_BGcolor gui_bgcolor;

    public static float gameTotalTime = 20f;

    public static GameInterface currentGame;
    public static GameTrigger currentTrigg;

    public static string gameBGname;
    public static string gameType;

    public static Scene preScene;
    public static Scene currScene;

    public static GUI_main GuiMain;

    /// <summary>
    /// Set in the inspector. All except succ_Title are copied to a static field in Awake.
    /// </summary>
    public Component dust_wh;
    public Component succ_Title;
    public Component crack_Eff;

    public Component sandwich_0;
    public Component sandwich_1;
    public Component sandwich_2;
    public Component sandwich_3;
    public Component sandwich_4;
    public Component sandwich_5;
    public Component sandwich_6;

    public Component icecream_0;
    public Component icecream_1;
    public Component icecream_2;
    public Component icecream_3;
    public Component icecream_4;
    public Component icecream_5;

    public Component obstacle_0;
    public Component footShadow_0;

    public Component starSelectCircle_0;

    public Component confetti_0;
    public Component confetti_1;
    public Component confetti_2;

    /// <summary>
    /// Static copies filled in Awake; read them only after that has run.
    /// </summary>
    public static Component DustWH;
    public static Component crackEff;

    public static Component sandwich0;
    public static Component sandwich1;
    public static Component sandwich2;
    public static Component sandwich3;
    public static Component sandwich4;
    public static Component sandwich5;
    public static Component sandwich6;

    public static Component icecream0;
    public static Component icecream1;
    public static Component icecream2;
    public static Component icecream3;
    public static Component icecream4;
    public static Component icecream5;

    public static Component obstacle;
    public static Component footShadow;

    /// <summary>
    /// Filled from starSelectCircle_0, so the two names differ.
    /// </summary>
    public static Component starSuccCircle;

    public static Component confetti0;
    public static Component confetti1;
    public static Component confetti2;

    void Awake()
    {
        allGames = All_Games;
        GuiMain = GuiMain_;

        DustWH = dust_wh;
        crackEff = crack_Eff;

        sandwich0 = sandwich_0;
        sandwich1 = sandwich_1;
        sandwich2 = sandwich_2;
        sandwich3 = sandwich_3;
        sandwich4 = sandwich_4;
        sandwich5 = sandwich_5;
        sandwich6 = sandwich_6;

        icecream0 = icecream_0;
        icecream1 = icecream_1;
        icecream2 = icecream_2;
        icecream3 = icecream_3;
        icecream4 = icecream_4;
        icecream5 = icecream_5;

        obstacle = obstacle_0;
        footShadow = footShadow_0;

        starSuccCircle = starSelectCircle_0;

        confetti0 = confetti_0;
        confetti1 = confetti_1;
        confetti2 = confetti_2;

        snd = snd_0;
        // Unity treats this as an upper target; vSync settings or platform limits can still cap
        // the real frame rate.
        Application.targetFrameRate = 300;
    }
    void Start()
    {
        // Unloads the intro scene first, so that Resources.UnloadUnusedAssets can then free assets
        // only that scene was using.
        SceneManager.UnloadScene("0_Intro");
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Filled from snd_0 in Awake together with the other statics.
    /// </summary>
    public static SoundCtrl snd;
    public SoundCtrl snd_0;
}
