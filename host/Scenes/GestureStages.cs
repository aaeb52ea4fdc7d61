// Gesture stages: tooth brushing (23), star connect (29), propellers (36 dandelion, 37 plane, 38 battery),
// confetti string (45), and the components no script adds, each placed where its lookups fit.
using System.Collections.Generic;
using Line2D;
using UnityEngine;
using State = GameTrigger.State;
using State2 = GameTrigger.State2;

public static partial class Scenes
{
    static readonly List<StageDef> GestureStages = new List<StageDef>
    {
        new StageDef(23, State.blue, State2.brush, BuildTeeth),
        // 29: the touch star set on the game's children 0-6, the mouse variant's set beside it (child 7);
        // both drawn wins.
        new StageDef(29, State.dot_violet, State2.connect, game =>
        {
            Pieces(game, 1, 2);
            StarSet(game, -4.5f, "a", false);
            StarSet(Build.Node(game, "7", "stars_mouse"), 4.5f, "b", true);
            game.GetComponent<SoundInter>().upsuccsnd = "random9";
            Build.Obj("platform", game).Add<PlatformDefines>();
        }),
        new StageDef(36, State.green, State2.blow, game =>
        {
            Propeller(game);
            Transform flower = Build.Node(game, "1", "dandelion").At(4, -1);
            flower.Add<DelionFlower>();
            for (int i = 0; i < 12; i++) Build.Obj("seed" + i, flower, (i % 4 - 1.5f) * 0.5f, 1 + i / 4 * 0.5f).Sprite();
            StepBar(Build.Node(game, "2", "stepbar"), 3).gameObject.SetActive(false);
        }),
        new StageDef(37, State.blue, State2.spin, game =>
        {
            Propeller(game);
            Transform plane = Build.Node(game, "1", "plane").At(3, 1);
            plane.Skel(2, "fly", "idle");
            plane.Add<DustWH_Eff>();
            StepBar(Build.Node(game, "2", "stepbar"), 3).gameObject.SetActive(false);
            Build.Node(game, "3", "arrow").At(-4, 1.5f).Sprite();
            Transform wind = Build.Obj("wind", game).At(-1.5f, -1);
            wind.Add<ParticleSystem>();
            wind.Add<ParticleSystemRenderer>();
            wind.Add<ParticleSpeed>();
        }),
        new StageDef(38, State.yellow, State2.spin, game =>
        {
            Propeller(game);
            StepBar(Build.Node(game, "1", "battery").At(4, 0), 5);
            Transform light = Build.Node(game, "2", "light").At(4, 2.5f);
            light.Sprite();
            light.Add<LightTwink>();
        }),
        new StageDef(45, State.pink, State2.pull, game =>
        {
            Pieces(game, 3, 3);
            for (int i = 0; i < 3; i++) Popper(Build.Node(game, i.ToString(), "popper" + i).At(i * 5 - 5, 0), i);
            // Party balloons: HueTest hides their balloon_b slot; the kinematic shadow makes their physics twin.
            Transform balloons = Build.Obj("balloons", game, 0, 3.5f);
            balloons.Skel(1).transform.Add<HueTest>();
            balloons.Add<Rigidbody>().isKinematic = true;
            Transform bone = Build.Obj("balloon_string", balloons, 0, -1);
            bone.Add<SkeletonUtilityBone>().boneName = "string";
            bone.Add<Rigidbody>();
            bone.Add<HingeJoint>().connectedBody = balloons.GetComponent<Rigidbody>();
            balloons.Add<SkeletonUtilityKinematicShadow>();
        }),
    };

    static void Pieces(Transform game, int objectNum, int succIndex)
    {
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = objectNum;
        gi.SuccIndex = succIndex;
    }

    // 23: four teeth (children 0-3), the mouth that takes the press (ToothBrushing), the brush, the shine of
    // the win, and five viruses at children 15-19 (VirusAni one level down). The teeth are more than
    // ToothBrushing's reach (3) apart, so each is brushed on its own. The brush's body is dynamic without gravity,
    // so touching a tooth makes bubbles.
    static void BuildTeeth(Transform game)
    {
        Pieces(game, 4, 4);
        game.GetComponent<SoundInter>().downsnd = "random23";
        for (int i = 0; i < 4; i++) Build.Obj("tooth" + i, game, i * 4 - 6, 2).Sprite().transform.Box();
        Transform mouth = Build.Obj("mouth", game);
        mouth.localPosition = new Vector3(0, 0, -1);
        mouth.Box(16, 7);
        ToothBrushing brushing = mouth.Add<ToothBrushing>();
        brushing.Brush = Build.Obj("brush", game, 0, -4);
        brushing.Brush.Sprite();
        brushing.Brush.Circle(0.5f);
        brushing.Brush.Add<Rigidbody2D>().gravityScale = 0;
        brushing.shine = Build.Obj("shine", game, 0, 2).gameObject;
        brushing.shine.transform.Add<SuccComment>();
        brushing.shine.SetActive(false);
        Transform bubble = Build.Obj("bubble");
        bubble.Sprite();
        bubble.Add<BubbleAutodes>();
        brushing.bubbprefeb = bubble.Prefab();
        Transform eye = Build.Obj("eye", game, 0, 4.5f);
        eye.Add<EyeTest>().mainCamera = Camera.main;
        Transform tobi = Build.Obj("tobi", game, 7.5f, -4);
        Build.Node(tobi, "0/0").Skel(8);
        Build.Node(tobi, "1").Skel(10);
        tobi.Add<SnotTobiFace>();
        for (int i = 0; i < 5; i++)
        {
            Transform germ = Build.Node(game, (15 + i).ToString(), "virus" + i).At(i * 3 - 6, 0.5f);
            germ = Build.Obj("germ", germ);
            germ.Add<Animator>();
            germ.Sprite();
            Build.Node(germ, "2");
            germ.Add<VirusAni>();
        }
    }

    // 29: the star piece at child 0 of its parent, then the stars (1), the start star (2), the line (3), the
    // cursor (4), the finished picture (5) and the grid (6); the stars run round a pentagon from the start.
    static void StarSet(Transform p, float x, string id, bool mouse)
    {
        Vector2[] at = { new Vector2(-2.4f, 0.8f), new Vector2(-1.5f, -2), new Vector2(1.5f, -2), new Vector2(2.4f, 0.8f) };
        Vector3 start = new Vector3(x, 2.5f, 0);
        Transform piece = Build.Node(p, "0", "star_" + (mouse ? "mouse" : "touch")).At(x, 2.5f);
        piece.Sprite();
        piece.Circle(0.6f);
        if (mouse) piece.Add<ObjectDrag_29_n>(); else piece.Add<ObjectDrag_29>();
        Transform stars = Build.Node(p, "1", "stars_" + id);
        for (int i = 0; i < at.Length; i++) Build.Obj("star_" + id + i, stars, x + at[i].x, at[i].y).Sprite();
        Build.Node(p, "2", "start_" + id).At(x, 2.5f).Sprite();
        Transform line = Build.Node(p, "3", "line_" + id);
        line.Add<Line2DRenderer>().points.AddRange(new[] { new Line2DPoint { pos = start }, new Line2DPoint { pos = start } });
        line.Add<StarLineCreator>();
        Build.Node(p, "4", "cursor_" + id).Sprite().transform.Add<Animator>();
        Build.Node(Build.Node(p, "5", "picture_" + id), "0").Sprite();
        p.GetChild(5).gameObject.SetActive(false);
        Build.Node(p, "6", "grid_" + id).Sprite();
    }

    // 36-38: the propeller at child 0 (its children: spinning look, done look), to spin by a circular drag.
    static void Propeller(Transform game)
    {
        Pieces(game, 1, 1);
        Transform prop = Build.Node(game, "0", "propeller" + game.GetComponent<GameInterface>().gameIndex).At(-4, -1);
        prop.Sprite();
        prop.Circle(1.2f);
        Build.Obj("spin", prop).Sprite();
        Build.Obj("done", prop).gameObject.SetActive(false);
    }
    static Transform StepBar(Transform bar, int steps)
    {
        for (int i = 0; i < steps; i++) Build.Obj("step" + i, bar, i - 1, -4).Sprite();
        return bar;
    }

    // 45: a popper: the string (handle at child 0, then the top body held by its hinge and the end body),
    // the confetti holder (1) and the cone (2, with the cap that flies off). The handle's hinge holds the end
    // body where it hangs above the handle, so pulling the handle down draws the end away from the top; the
    // handle's body (added with its hinge) is kinematic and stays where the finger leaves it.
    static void Popper(Transform p, int i)
    {
        Transform strings = Build.Node(p, "0", "string" + i);
        Transform handle = Build.Obj("pull" + i, strings, 0, -0.7f);
        handle.Sprite();
        handle.Box();
        handle.Add<HingeJoint2D>();
        handle.GetComponent<Rigidbody2D>().isKinematic = true;
        handle.Add<ObjectDrag_45>();
        Transform top = Build.Obj("top", strings, 0, 1);
        top.Add<Rigidbody2D>().isKinematic = true;
        top.Add<HingeJoint2D>();
        Transform end = Build.Obj("end", strings, 0, 0);
        end.Add<Rigidbody2D>();
        end.Box(0.4f, 0.4f);
        Build.Node(p, "1", "confetti" + i);
        Transform cone = Build.Node(p, "2", "cone" + i).At(0, 2);
        cone.Sprite();
        Build.Obj("cap", cone, 0, 0.6f).Sprite();
        Build.Obj("body", cone).Sprite();
    }
}
