// Craft stages: catching (16, 17), decorating (32, 33), manicure (24, 2499), jam slots (51), gears (54),
// pipes (55) and the monsters to feed (56).
using System.Collections.Generic;
using UnityEngine;
using S = GameTrigger.State;
using T = GameTrigger.State2;

public static partial class Scenes
{
    static readonly List<StageDef> CraftStages = new List<StageDef>
    {
        new StageDef(16, S.orange, T.catch_, game => Catcher(game, "dish", 7, 7)),
        new StageDef(17, S.pink, T.catch_, game => Catcher(game, "cone", 6, 3)),
        new StageDef(32, S.yellow, T.decorate, BuildCake),
        new StageDef(33, S.blue, T.decorate, BuildSnowman),
        new StageDef(24, S.violet, T.paint, game => BuildManicure(game, false)),
        new StageDef(2499, S.dot_violet, T.match, game => BuildManicure(game, true)),
        new StageDef(51, S.purple, T.match, BuildJam),
        new StageDef(54, S.green, T.connect, BuildGears),
        new StageDef(55, S.blue, T.connect, BuildPipes),
        new StageDef(56, S.orange, T.feed, BuildMonsters),
    };

    /// <summary>The stage's SoundInter sounds: a piece picked up, put in place, sent back.</summary>
    static void Sounds(Transform game)
    {
        SoundInter snd = game.GetComponent<SoundInter>();
        snd.downsnd = "slot_c";
        snd.upsuccsnd = "random9";
        snd.upfailsnd = "jump_fail";
    }

    /// <summary>A blank sprite object, inactive when asked.</summary>
    static Transform Art(string name, Transform parent, float x, float y, bool active = true)
    {
        Transform t = Build.Obj(name, parent, x, y);
        t.Sprite();
        t.gameObject.SetActive(active);
        return t;
    }

    // 16, 17: child 0 the dish (or cone) the user moves left and right, its child 0 the DishTemp with a
    // preview a part index; child 1 shows the parts caught so far. The stage sits half a unit right of the origin.
    static void Catcher(Transform game, string name, int previews, int steps)
    {
        game.At(0.5f, 0);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 1;
        gi.SuccIndex = steps;
        Transform dish = Art(name, game, 0, -3.2f);
        dish.Add<PolygonCollider2D>().size = new Vector2(3, 1);
        Transform temp = Build.Obj(name + "_temp", dish, 0, 0.5f);
        temp.Add<DishTemp>();
        for (int i = 0; i < previews; i++) Art(name + "_preview_" + i, temp, 0, 0);
        Transform done = Build.Obj(name + "_done", game, 7.5f, 3.5f);
        for (int i = 0; i < steps; i++) Art(name + "_done_" + i, done, 0, -0.6f * i, false);
    }

    // 32: decorations 0-2 below, DecoTemp spots 3-5 on the cake, each with a preview a decoration and a marker; the
    // stage sits half a unit right of the origin.
    static void BuildCake(Transform game)
    {
        Sounds(game);
        game.At(0.5f, 0);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 3;
        gi.SuccIndex = 3;
        DecoTemp deco = game.Add<DecoTemp>();
        deco.startIndex = 3;
        deco.targetObjects = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            Transform piece = Art("deco_" + i, game, -4 + 4 * i, -4);
            piece.localScale = Vector3.one * 1.5f;
            piece.Box();
        }
        for (int i = 0; i < 3; i++)
        {
            Transform spot = Build.Obj("cake_spot_" + i, game, -3 + 3 * i, i == 1 ? 2.5f : 1.5f);
            for (int j = 0; j < 3; j++) Art("cake_spot_" + i + "_deco_" + j, spot, 0, 0, false);
            Art("cake_spot_" + i + "_mark", spot, 0, 0);
        }
    }

    // 33: Snowman_Main; its child 0 holds three rows of three parts, 10 units apart, scrolled in by next();
    // children 1-3 are the places of rows 0-2, each with a preview a part.
    static void BuildSnowman(Transform game)
    {
        Sounds(game);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.SuccIndex = 3;
        Transform snowman = Build.Obj("snowman", game);
        snowman.Add<Snowman_Main>();
        Transform parts = Build.Obj("snow_parts", snowman, 0, -20);
        string[] rows = { "hat", "scarf", "buttons" };
        float[] spotY = { 3.5f, 1.2f, -1.5f };
        for (int r = 0; r < 3; r++)
            for (int i = 0; i < 3; i++)
            {
                Transform part = Art(rows[r] + "_" + i, parts, -7 + 2.4f * i, 20 - 10 * r - 3.8f);
                part.localScale = Vector3.one * 1.3f;
                part.Box();
            }
        for (int r = 0; r < 3; r++)
        {
            Transform spot = Build.Obj(rows[r] + "_spot", snowman, 4, spotY[r]);
            for (int i = 0; i < 3; i++) Art(rows[r] + "_spot_" + i, spot, 0, 0, false);
        }
    }

    // 24, 2499: polishes 0-2 (child 0 closed, 1 open, 2 the brush tip), their stands 3-5, the hand 6 with
    // five nails (a colour preview a polish), child 7 a mark a finished hand.
    static void BuildManicure(Transform game, bool is2499)
    {
        Sounds(game);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 3;
        gi.SuccIndex = is2499 ? 3 : 5;
        for (int i = 0; i < 3; i++)
        {
            Transform polish = Art("polish_" + i, game, -4 + 4 * i, -3.8f);
            polish.localScale = Vector3.one * 1.5f;
            polish.Box();
            Art("polish_" + i + "_closed", polish, 0, 0);
            Art("polish_" + i + "_open", polish, 0, 0, false);
            Build.Obj("polish_" + i + "_tip", polish, 0, 0.3f);
        }
        for (int i = 0; i < 3; i++) Build.Obj("stand_" + i, game, -4 + 4 * i, -3.8f);
        Transform hand = Art("hand", game, 0, 1.5f);
        hand.Add<ManicHand>().is2499 = is2499;
        for (int n = 0; n < 5; n++)
        {
            Transform nail = Build.Obj("nail_" + n, hand, -3 + 1.5f * n, 0);
            nail.Add<ManicThumb>();
            for (int c = 0; c < 3; c++) Art("nail_" + n + "_colour_" + c, nail, 0, 0, false);
        }
        hand.gameObject.SetActive(is2499);   // GameInterface switches it on for 24 and 25
        Transform done = Build.Obj("hands_done", game, 7.5f, 3.5f);
        for (int i = 0; i < 3; i++) Art("hand_done_" + i, done, 0, -1 * i, false);
    }

    // 51: Mixjam_51 on child 0; rows 1-3, each a strip (child 0) of three jars 8.79 apart.
    static void BuildJam(Transform game)
    {
        Sounds(game);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 1;
        gi.SuccIndex = 1;
        Build.Obj("jam_slots", game);
        for (int r = 0; r < 3; r++)
        {
            Transform row = Build.Obj("jam_row_" + r, game, 0, 2.6f - 2.6f * r);
            row.Box(6, 2.2f);
            Transform strip = Build.Obj("jam_row_" + r + "_strip", row);
            for (int i = 0; i < 3; i++) Art("jam_row_" + r + "_jar_" + i, strip, 0, 0);
        }
    }

    // 54: the machine (Gear_54, GearEndAnimation) with twelve gear places in three groups (0-5, 6-8, 9-11),
    // each with a hint named by its group; gears 1-3 to drag; belts 4-6 of two frames; "cake_croco" with the cakes and the croco.
    static void BuildGears(Transform game)
    {
        Sounds(game);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 1;
        gi.SuccIndex = 3;
        Transform machine = Build.Obj("gear_machine", game);
        machine.Add<GearEndAnimation>();
        float[,] places = { { 1, 3.5f }, { 3, 3.5f }, { 5, 3.5f }, { 7, 3.5f }, { 2, 1.5f }, { 6, 1.5f },
                            { 4, 1.5f }, { 1, -0.5f }, { 7, -0.5f }, { 3, -0.5f }, { 5, -0.5f }, { 8, 1.5f } };
        for (int i = 0; i < 12; i++)
        {
            string group = i < 6 ? "a" : i < 9 ? "b" : "c";
            Transform place = Art("gear_place_" + i, machine, places[i, 0], places[i, 1]);
            Art("gear_hint_" + group, place, 0, 0);   // only the hint of the group's chosen place stays on
        }
        string[] gears = { "gear_a", "gear_b", "gear_c" };
        for (int i = 0; i < 3; i++) Art(gears[i], game, 2 + 2.5f * i, -4).Circle();
        string[] tags = { "belt_coll_a", "belt_coll_b", null };
        float[,] belts = { { -5.25f, -0.5f, 1.5f }, { -3.5f, -1.8f, 1.2f }, { -2, -4.5f, 2 } };
        for (int i = 0; i < 3; i++)
        {
            Transform belt = Build.Obj("belt_" + i, game, belts[i, 0], belts[i, 1]);
            Art("belt_" + i + "_frame_0", belt, 0, 0);
            Art("belt_" + i + "_frame_1", belt, 0, 0, false);
            if (tags[i] == null) continue;
            belt.gameObject.tag = tags[i];
            belt.Box(belts[i, 2], 0.3f);
        }
        Transform croco = Build.Obj("cake_croco", game);
        for (int i = 0; i < 2; i++)
        {
            Transform cake = Art("cake_" + i, croco, -5 - 0.6f * i, 0.5f + 1.5f * i);
            cake.localScale = Vector3.one * 0.6f;
            cake.Add<Rigidbody2D>().gravityScale = 0;
            cake.Add<PolygonCollider2D>().isTrigger = true;
            CakeMove move = cake.Add<CakeMove>();
            move.delay = 0.2f + 0.6f * i;
        }
        Transform eater = Build.Obj("croco", croco, -4.9f, -3);
        eater.gameObject.tag = "belt_coll_c";
        eater.Box(1.2f, 0.8f);
        eater.Skel(2);
        eater.Add<CrocoEat>();
    }

    // 55: the line (Pipe_55) with five pipe places, each with a hint; pipes 1-5 (three of them stay);
    // muffins that fall on the belt and roll along it. The "muffin" clip (its pop) sends startWorking at its
    // end, as its animation asset does, so a popped muffin rolls on and leaves past x 9.3.
    static void BuildPipes(Transform game)
    {
        Sounds(game);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 1;
        gi.SuccIndex = 3;
        gi.succdelay = 5.5f;   // the success screen waits while the muffins roll off the line
        Transform line = Build.Obj("pipe_line", game);
        for (int i = 0; i < 5; i++)
        {
            Transform place = Art("pipe_place_" + i, line, -6 + 3 * i, 1.5f);
            Art("pipe_hint_" + i, place, 0, 0, false);
        }
        for (int i = 1; i < 6; i++) Art("pipe_" + i, game, -6 + 3 * (i - 1), -4).Box();
        Build.Obj("muffin_belt", game, 0, -1.5f).Box(20, 0.3f);
        AnimationClip pop = new AnimationClip { name = "muffin", length = 0.5f };
        pop.events = new[] { new AnimationEvent { time = pop.length, functionName = "startWorking" } };
        for (int i = 0; i < 2; i++)
        {
            Transform muffin = Art("muffin_" + i, game, -2 - 1.5f * i, -0.5f);
            muffin.localScale = Vector3.one * 0.6f;
            muffin.Add<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { pop } };
            muffin.Add<Rigidbody2D>().gravityScale = 0;
            muffin.Add<PolygonCollider2D>().isTrigger = true;
            muffin.Add<MuffinMove>()._delay = 0.5f * i;
        }
    }

    // 56: snacks 0-2 below, monsters 3-5 above (child 1 and 2 the eyes, child 3 the eating mouth); the stage sits
    // half a unit right of the origin.
    static void BuildMonsters(Transform game)
    {
        Sounds(game);
        game.At(0.5f, 0);
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = 3;
        gi.SuccIndex = 3;
        for (int i = 0; i < 3; i++)
        {
            Transform snack = Art("snack_" + i, game, -5 + 5 * i, -3.5f);
            snack.localScale = Vector3.one * 1.5f;
            snack.Box();
        }
        for (int i = 0; i < 3; i++)
        {
            Transform monster = Build.Obj("monster_" + i, game, -5 + 5 * i, 2);
            Art("monster_" + i + "_body", monster, 0, 0);
            Build.Obj("monster_" + i + "_eye_0", monster, -0.4f, 0.5f).Skel(4);
            Build.Obj("monster_" + i + "_eye_1", monster, 0.4f, 0.5f).Skel(4);
            Art("monster_" + i + "_eating", monster, 0, -0.5f, false);
        }
    }
}
