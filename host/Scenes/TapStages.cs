// Tap stages: the tapping games (board jump, trampoline, bike jump, mosquitoes, fire/duck/pot, peanuts,
// nails, Tobi jump, doll water gun, candles, balloon pump).
using System;
using System.Collections.Generic;
using UnityEngine;
using S = GameTrigger.State;
using T = GameTrigger.State2;

public static partial class Scenes
{
    static readonly List<StageDef> TapStages = new List<StageDef>
    {
        new StageDef(14, S.blue, T.jump, BoardJump),
        new StageDef(15, S.purple, T.jump, Trampoline),
        new StageDef(18, S.green, T.jump, BikeJump),
        new StageDef(21, S.yellow, T.smash, game => Cracks(game, 6, "Mosquito", 1, null)),
        new StageDef(28, S.orange, T.extinguish, game => Fires(game, "Fire", p => p.Skel(3))),
        new StageDef(58, S.blue, T.fillbucks, game => Fires(game, "Tub", p => { Part(p, "water").Sprite(); Part(p, "duck").Sprite(); })),
        new StageDef(60, S.yellow, T.fillbucks, game => Fires(game, "Pot", p => Part(p, "soup").Skel(8))),
        new StageDef(39, S.orange, T.crack, game => Cracks(game, 3, "Peanut", 3, "random39")),
        new StageDef(40, S.violet, T.hammer, game => Cracks(game, 3, "Nail", 3, null)),
        new StageDef(41, S.pink, T.climb, TobiHop),
        new StageDef(47, S.blue, T.clean, DollGun),
        new StageDef(5099, S.dot_violet, T.blow, Candles),
        new StageDef(53, S.green, T.pop, BalloonPump),
    };

    static Transform Part(Transform parent, string name, float x = 0, float y = 0, bool active = true)
    {
        Transform t = Build.Obj(name, parent, x, y);
        t.gameObject.SetActive(active);
        return t;
    }
    static GameInterface Setup(Transform game, int objectNum, int succIndex)
    {
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = objectNum;
        gi.SuccIndex = succIndex;
        return gi;
    }

    // 14: Tobi (child 0) jumps from board to board when the button is tapped; a landing zone tagged "jumpcoll"
    // sits above each board, the board itself (untagged) below: landing on it fails. The boards start below
    // Tobi and rise at 0.12 to 0.24 a second (Board picks its speed up to the one set). Finishing counts once.
    static void BoardJump(Transform game)
    {
        GameInterface gi = Setup(game, 0, 1);
        Transform tobi = Part(game, "JumpTobi", -3.5f, -1f);
        Part(tobi, "body").Skel(4);
        Part(tobi, "fail", active: false).Skel(2);
        tobi.Box(0.6f, 0.2f).isTrigger = true;
        tobi.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0.1f);
        tobi.Add<Rigidbody2D>().isKinematic = true;
        Transform button = Part(game, "JumpButton", 7.5f, -4.2f);
        button.Sprite();
        button.Box(2.5f, 2f);
        TobiJump_14 jumper = tobi.Add<TobiJump_14>();
        jumper.currentGame = gi;
        jumper.butt = button.Add<TobiJumpColl>();
        jumper.butt.tobi = jumper;
        float[] startY = { -1.9f, -2.1f, -2.4f };
        for (int i = 0; i < 3; i++)
        {
            Transform board = Part(game, "Board" + (i + 1), -0.7f + 2.8f * i, startY[i]);
            Board b = board.Add<Board>();
            b.minLimit = -2.6f;
            b.maxLimit = -0.4f;
            b.speed = 0.004f;
            Transform land = Part(board, "landing");
            land.gameObject.tag = "jumpcoll";
            land.Box(1.6f, 2.5f).offset = new Vector2(0, 1.25f);
            Transform plank = Part(board, "plank");
            plank.Sprite();
            plank.Box(1.6f, 4f).offset = new Vector2(0, -2f);
        }
        Part(game, "bone", 7.7f, -1f).Skel(1);
        Part(game, "succTobi", 7.7f, -1f, false).Sprite();
    }

    // 15: Tobi bounces on the trampoline; the stage (the "game" object) scrolls down as he rises, so the
    // button at its bottom is in view only while he is low. The round's step marks are child 1 of the root.
    static void Trampoline(Transform game)
    {
        Setup(game, 0, 4);
        Transform tobi = Part(game, "TramTobi", 0, 0.1f);
        tobi.Add<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        string[] looks = { "stand", "jump", "jumpHigh", "fall", "wave" };
        for (int i = 0; i < looks.Length; i++) Part(tobi, looks[i], active: i == 0).Sprite();
        tobi.Add<TramTobi>();
        Transform dumm = Part(game, "Trampoline");
        dumm.Sprite();
        dumm.Add<TramDumm>();
        BoxCollider bed = dumm.Add<BoxCollider>();
        bed.size = new Vector3(3, 0.4f, 1);
        bed.center = new Vector3(0, -0.2f, 0);
        Transform button = Part(game, "TramButton", 7f, -3.8f);
        button.Sprite();
        button.Box(2f, 2f);
        Part(button, "pressed", active: false).Sprite();
        button.Add<TramButton>();
        Transform balloons = Part(game, "TramBalloons");
        for (int i = 0; i < 3; i++) Part(balloons, "balloon" + i, -4f + 4f * i, 9f + 8f * i).Skel(1);
        balloons.Add<TramBalloon>();
        Build.Node(game, "6", "stars").gameObject.SetActive(false);
        Part(Build.Node(game, "6"), "sparkle").Add<ParticleSystem>();
        Transform steps = Build.Node(game.parent, "1", "steps").At(-7f, 4.5f);
        for (int i = 0; i < 4; i++) Part(steps, "step" + i, i * 0.8f, 0, false).Sprite();
    }

    // 18: Tobi on his bike (child 0) jumps over the obstacles that the running background (child 1) scrolls in;
    // child 2 holds the pass marks. His body is dynamic without gravity (tweens move him), so obstacles hit him.
    static void BikeJump(Transform game)
    {
        Setup(game, 0, 3);
        Transform tobi = Part(game, "BikeTobi", -3.5f, -2.5f);
        Part(tobi, "fail", active: false).Skel(2);
        Part(tobi, "rider").Skel(3);
        Transform button = Part(tobi, "BikeButton");
        button.localPosition = new Vector3(0, 1.5f, -1f);
        button.Add<BoxCollider>().size = new Vector3(6f, 5f, 1f);
        button.Add<BikeButt>();
        tobi.Box(1.2f, 1f);
        tobi.Add<Rigidbody2D>().gravityScale = 0;
        BycTobi_18 byc = tobi.Add<BycTobi_18>();
        Transform bg = Part(game, "RunningBG");
        bg.Add<RunnuingBG_18>().addX = 0.3f;
        Part(bg, "far").Add<MeshRenderer>();
        Part(bg, "mid").Add<MeshRenderer>();
        for (int i = 0; i < 4; i++) Part(bg, "cloud" + i).Sprite();
        Part(bg, "road").Add<MeshRenderer>();
        Transform obs = Part(bg, "obstacles", 0, -2.5f);
        Transform yeti = Part(obs, "Yeti");
        Part(yeti, "yetiSkel").Skel(1).transform.Add<Yeti>();
        Transform rock = Part(obs, "Rock");
        foreach (Transform o in new[] { yeti, rock })
        {
            o.Sprite();
            o.Circle(0.5f);
            o.Add<Obstacle>();
        }
        Part(bg, "goal", active: false).Sprite();
        Transform marks = Part(game, "passMarks", -7f, 4.5f);
        for (int i = 0; i < 3; i++) Part(marks, "pass" + i, i * 0.8f, 0, false).Sprite();
        byc.bone = Part(game, "bone", 6f, -2.5f).Skel(2);
    }

    // 21, 39, 40: pieces tapped step by step (CrackObject_39); children 0..3 are the looks of each step. The
    // hammer of 39 and 40 follows the pieces; the crack effect comes from Info.
    static void Cracks(Transform game, int n, string name, int steps, string stepSound)
    {
        Setup(game, n, n);
        for (int i = 0; i < n; i++)
        {
            Transform p = Part(game, name + (i + 1), -6f + 12f / (n - 1) * i, n > 3 ? (i % 2 == 0 ? 1.5f : -1.5f) : 0.5f);
            p.Add<PolygonCollider2D>().size = new Vector2(1.6f, 1.6f);
            for (int s = 0; s <= steps; s++)
            {
                Transform look = Part(p, "step" + s, active: s == 0);
                if (steps == 1 && s == 0) look.Skel(n / 5 + 1); else look.Sprite();
            }
        }
        if (steps > 1)
        {
            Transform hammer = Part(game, "Hammer");
            hammer.Add<Hammer>();
            Part(hammer, "hammerArt").Add<Animator>();
        }
        if (stepSound != null) game.GetComponent<SoundInter>().upsuccsnd = stepSound;
    }

    // 28, 58, 60: three pieces up high; the water tip (FireTip, its water and splash with FireMark) and the tap
    // mark are children ObjectNum and ObjectNum + 1.
    static void Fires(Transform game, string name, Action<Transform> look)
    {
        Setup(game, 3, 3);
        for (int i = 0; i < 3; i++)
        {
            Transform p = Part(game, name + (i + 1), -5f + 5f * i, 2.5f);
            p.Box(2f, 2f);
            look(p);
        }
        Transform tip = Part(game, "WaterTip", 0, -1f);
        Part(tip, "nozzle").Sprite();
        Transform water = Part(tip, "water");
        water.Add<ParticleSystem>();
        Transform splash = Part(water, "splash", 0, 4f);
        splash.Sprite();
        splash.Add<FireMark>();
        Part(splash, "drops").Add<ParticleSystem>();
        tip.Box();   // pressed, the tip sprays (FireTip, a TouchObj) and follows a drag; endGame switches it off
        FireTip ft = tip.Add<FireTip>();
        ft.mark = splash;
        ft.water = water;
        Part(game, "Mark").Sprite();
    }

    // 41: tapping anywhere (the piece's collider covers the screen) hops Tobi (its child 0) to the right. The
    // first tap removes the shadow at child 1, so the flag (child 4) is child 3 when Tobi reaches it. The ground's
    // texture scrolls (BgOffset).
    static void TobiHop(Transform game)
    {
        Setup(game, 1, 1);
        Transform piece = Part(game, "HopArea");
        piece.localPosition = new Vector3(0, 0, 1f);
        piece.Box(19.2f, 10.8f);
        Part(piece, "HopTobi", -5.3f, -2f).Skel(4);
        Transform shadow = Part(game, "shadow", -5.3f, -2.5f);
        shadow.Sprite();
        shadow.Add<FootShadow>();
        Transform bg = Part(game, "RunningBG");
        for (int i = 0; i < 4; i++) Part(bg, "cloud" + i).Sprite();
        bg.Add<RunningBG_41>();
        Transform ground = Part(game, "ground", 0, -3f);
        ground.Add<MeshRenderer>();
        ground.Add<BgOffset>();
        Part(Part(game, "flag", 5.5f, -2f), "flagSkel").Skel(2);
    }

    // 47: a row of six dolls (child 0) sweeps left and right; the water gun (child 1) cleans those in the middle.
    static void DollGun(Transform game)
    {
        Setup(game, 1, 3);
        game.GetComponent<SoundInter>().upsuccsnd = "random47";
        Transform row = Part(game, "Dolls", 0, 1f);
        for (int i = 0; i < 6; i++)
        {
            Transform doll = Part(row, "Doll" + (i + 1), -4.5f + 1.8f * i, 0);
            Transform dust = Part(doll, "dust", active: false);
            for (int d = 0; d < 4; d++) Part(dust, "dust" + d).Sprite();
            Transform body = Part(doll, "body");
            body.Skel(3);
            body.Add<MeshRenderer>();
            Part(doll, "face").Sprite();
            Part(doll, "shine", active: false).Sprite();
        }
        Transform gun = Part(game, "WaterGun", 0, -3.5f);
        gun.Skel(2);
        gun.Box(3f, 2f);
    }

    // 5099: three Spine candles (Candle_5099 from gameInit) and beside them two Animator candles (Candle_50);
    // child 10 is the wind.
    static void Candles(Transform game)
    {
        Setup(game, 3, 5);
        for (int i = 0; i < 5; i++)
        {
            Transform c = Part(game, "Candle" + (i + 1), -6f + 3f * i, 0);
            c.Circle(0.7f);
            if (i < 3) Part(c, "flame").Skel(3, "a");
            else
            {
                c.Sprite();
                c.Add<Animator>();
                Part(c, "smoke", active: false).Sprite();
                c.Add<Candle_50>();
            }
        }
        Transform wind = Build.Node(game, "10", "wind");
        Transform gust = Part(wind, "gust");
        gust.Skel(1);
        gust.Add<Animator>();
    }

    // 53: each tap on the pump (child 0) blows the balloon (child 1) up; grown into the crocodile it pops. The
    // balloon's body is dynamic without gravity, so it meets the crocodile, which has none.
    static void BalloonPump(Transform game)
    {
        Setup(game, 1, 1);
        Transform pump = Part(game, "Pump", -5f, -2.5f);
        pump.Box(2.5f, 3f);
        Part(pump, "pumpArt").Add<Animator>();
        Transform balloon = Part(game, "Balloon", 2f, -1f);
        balloon.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        balloon.Skel(7);
        balloon.Circle(1f);
        balloon.Add<Rigidbody2D>().gravityScale = 0;
        balloon.Add<Balloon>();
        balloon.Add<BalloonColl>();
        Part(game, "popped", 2f, -1f, false).Sprite();
        Part(game, "string", 2f, -2f).Sprite();
        Transform croco = Part(game, "Croco", 2f, 1.4f);
        croco.Skel(2);
        croco.Box(2f, 1.2f);
        croco.Add<CrocoEat>();
    }
}
