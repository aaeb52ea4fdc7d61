// The scene list: scene 0 (splash), 2_TobiLite (the main scene) and one scene per game stage, in the order
// of the GameTrigger children of GameAll (build index = position + 2).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StageDef
{
    public int gameIndex;
    public GameTrigger.State bg;
    public GameTrigger.State2 type;
    public Action<Transform> build;   // gets the "game" object, which holds GameInterface and SoundInter
    public StageDef(int gameIndex, GameTrigger.State bg, GameTrigger.State2 type, Action<Transform> build)
    {
        this.gameIndex = gameIndex; this.bg = bg; this.type = type; this.build = build;
    }
}

public static partial class Scenes
{
    /// <summary>--game N: GameAll in debug order, starting with the game whose gameIndex is N.</summary>
    public static int? DebugGame;

    public static List<StageDef> Stages;

    public static void Register()
    {
        Stages = MainStages.Concat(PieceStages).Concat(CraftStages).Concat(TapStages).Concat(GestureStages).ToList();
        Engine.RegisterScene("0_Intro", 0, BuildIntro);
        Engine.RegisterScene("2_TobiLite", 1, BuildMain);
        for (int i = 0; i < Stages.Count; i++)
        {
            StageDef def = Stages[i];
            Engine.RegisterScene("game_" + def.gameIndex, i + 2, () => BuildStage(def));
        }
    }

    /// <summary>A game stage: a root whose child "game" holds GameInterface (limitTime 20) and SoundInter.</summary>
    static void BuildStage(StageDef def)
    {
        Transform root = Build.Obj("stage_" + def.gameIndex);
        Transform game = Build.Obj("game", root);
        GameInterface gi = game.Add<GameInterface>();
        gi.gameIndex = def.gameIndex;
        gi.limitTime = 20;
        gi.bgtype = (GameInterface.State)(int)def.bg;
        gi.gametype = (GameInterface.State2)(int)def.type;
        game.Add<SoundInter>();
        def.build(game);
    }

    static void BuildIntro()
    {
        Transform cam = Build.Obj("Main Camera");
        cam.gameObject.tag = "MainCamera";
        cam.localPosition = new Vector3(0, 0, -10);
        cam.Add<Camera>();
        Transform splash = Build.Obj("IntroSplash");
        splash.Sprite();
        splash.Add<IntroSplash>().player = splash.Add<RenderHeads.Media.AVProVideo.MediaPlayer>();
    }
}
