// Piece stages: shoes (1, 5), socks (3), bands (2, 4, 6, 8), scarf (7, 11), pencil (9), feeding (10),
// drop-in goal (48) and numbered targets (26: no GameInterface case, its pieces carry ObjectDrag_26 from here).
// Pieces wait on the left, targets on the right.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<StageDef> PieceStages = new List<StageDef>
    {
        new StageDef(1, GameTrigger.State.orange, GameTrigger.State2.match, game => Shoes(game, 4, 3)),
        new StageDef(5, GameTrigger.State.blue, GameTrigger.State2.match, game => Shoes(game, 5, 0)),
        new StageDef(3, GameTrigger.State.pink, GameTrigger.State2.match, Socks),
        new StageDef(2, GameTrigger.State.green, GameTrigger.State2.decorate, game =>
        {
            Bands(game, 4, 4);
            Build.Node(game, "15", "sparkle").Add<ParticleSystem>();
        }),
        new StageDef(4, GameTrigger.State.yellow, GameTrigger.State2.decorate, game => Bands(game, 6, 6)),
        new StageDef(6, GameTrigger.State.violet, GameTrigger.State2.decorate, BandsOnTobi),
        new StageDef(8, GameTrigger.State.purple, GameTrigger.State2.decorate, game =>
        {
            Bands(game, 6, 7);
            Build.Node(game, "6", "robot").At(4, 0).Sprite();
        }),
        new StageDef(7, GameTrigger.State.orange, GameTrigger.State2.find, ScarfBoy),
        new StageDef(11, GameTrigger.State.blue, GameTrigger.State2.find, ScarfCat),
        new StageDef(9, GameTrigger.State.green, GameTrigger.State2.match, Pencils),
        new StageDef(10, GameTrigger.State.pink, GameTrigger.State2.feed, Feeding),
        new StageDef(48, GameTrigger.State.yellow, GameTrigger.State2.drop, DropIn),
        new StageDef(26, GameTrigger.State.dot_violet, GameTrigger.State2.match, Numbered),
    };

    static void Counts(Transform game, int pieces, int wins)
    {
        GameInterface gi = game.GetComponent<GameInterface>();
        gi.ObjectNum = pieces;
        gi.SuccIndex = wins;
    }

    /// <summary>A draggable piece: blank sprite with a tappable box.</summary>
    static Transform Piece(Transform parent, string name, float x, float y)
    {
        Transform t = Build.Obj(name, parent, x, y);
        t.Sprite();
        t.Box();
        return t;
    }

    /// <summary>The y of row i of n, 1.8 apart around 0.</summary>
    static float Row(int n, int i) { return (n - 1) * 0.9f - 1.8f * i; }

    // Child n groups the slots; GameInterface lines them up 6 (game 1) or 9 (game 5) apart from y = top,
    // where each fitted slot scrolls the next one to.
    static void Shoes(Transform game, int n, float top)
    {
        Counts(game, n, n);
        Sounds(game);
        for (int i = 0; i < n; i++) Piece(game, "shoe_" + i, -5, n - 1 - 2 * i);
        Transform slots = Build.Obj("slots", game, 3, top);
        for (int i = 0; i < n; i++)
        {
            Transform slot = Build.Obj("slot_" + i, slots);
            Build.Node(slot, "0", "shoe_fit_" + i).Sprite();
            Build.Node(slot, "2", "shoe_outline_" + i).Sprite();
        }
        for (int i = 0; i < 2; i++) Build.Obj("bubble_" + i, game).Skel(7);
    }

    // Child 0, half a unit right of the origin, holds the two socks and the pair (Socks_03); child 7 the star particle.
    static void Socks(Transform game)
    {
        Counts(game, 1, 1);
        Transform socks = Build.Obj("socks", game, 0.5f);
        Piece(socks, "sock_a", -4, -1);
        Piece(socks, "sock_b", 4, 1);
        Build.Obj("sock_pair", socks).Sprite();
        Build.Node(game, "7", "sock_star").Add<ParticleSystem>();
    }

    // n bands, and their spots (each with its mark at child 0) from child first on; the stage sits half a unit
    // right of the world origin.
    static void Bands(Transform game, int n, int first)
    {
        Counts(game, n, n);
        game.At(0.5f, 0);
        for (int i = 0; i < n; i++) Piece(game, "band_" + i, -6, Row(n, i));
        for (int i = 0; i < n; i++)
            Build.Node(Build.Node(game, (first + i).ToString(), "band_spot_" + i).At(4, Row(n, i)), "0", "band_mark_" + i).Sprite();
    }

    // Game 6: Tobi (child 8) wears the bands at the places Band_06.bandTargetSetup names; child 9 his face.
    static void BandsOnTobi(Transform game)
    {
        Bands(game, 4, 4);
        Transform tobi = Build.Node(game, "8", "band_tobi").At(1, 0);
        tobi.Skel(4);
        string[] places = { "1/0/0", "1/4/0", "1/4/1", "0/0" };   // for bands 0 to 3
        for (int i = 0; i < 4; i++)
        {
            Transform worn = Build.Node(tobi, "0/0/0/" + places[i], "band_worn_" + i);
            worn.Sprite();
            worn.gameObject.SetActive(false);
        }
        Build.Node(game, "9/0", "band_tobi_face").Skel(7);
    }

    // The scarves' stage sits half a unit right of the origin.
    static void Scarves(Transform game)
    {
        Counts(game, 3, 1);
        game.At(0.5f, 0);
        for (int i = 0; i < 3; i++) Piece(game, "scarf_" + i, -6, Row(3, i));
    }

    // Game 7: the boy (child 4) and the neck spots (child 5/0/2, one a scarf, all at 3,1).
    static void ScarfBoy(Transform game)
    {
        Scarves(game);
        Transform boy = Build.Node(game, "4", "boy").At(3, 0);
        boy.Skel(13);
        Build.Node(boy, "0/0/0/1/5", "boy_neck");
        Build.Node(game, "5", "boy_spots").At(3, 1);
        for (int i = 0; i < 3; i++) Build.Node(Build.Node(game, "5/0/2/" + i, "boy_spot_" + i), "0", "boy_glow_" + i).Sprite();
    }

    // Game 11: the cat (child 4/0/0, following the pointer) with its neck spots; 4/3 the pose it takes.
    static void ScarfCat(Transform game)
    {
        Scarves(game);
        Build.Node(game, "4", "cat_box").At(3, 0);
        Transform cat = Build.Node(game, "4/0/0", "cat");
        cat.Skel(3);
        cat.Add<EyeTracking>().main_Camera = Camera.main;
        for (int i = 0; i < 3; i++)
            Build.Node(Build.Node(cat, "0/0/0/1/4/" + i, "cat_spot_" + i).At(0, 1), "0", "cat_glow_" + i).Sprite();
        Build.Node(game, "4/3", "cat_pose").At(0, -0.5f);
    }

    // Game 9: pencils in a row at y -3, their spots (children 5 to 9) in a row at y 2.
    static void Pencils(Transform game)
    {
        Counts(game, 5, 5);
        for (int i = 0; i < 5; i++) Piece(game, "pencil_" + i, -4 + 2 * i, -3);
        for (int i = 0; i < 5; i++)
            Build.Node(Build.Obj("pencil_spot_" + i, game, -4 + 2 * i, 2), "0", "pencil_mark_" + i).Sprite();
    }

    // Game 10: four foods, the dog (child 4), crumbs (5) and the mouth (6) with its two hints.
    static void Feeding(Transform game)
    {
        Counts(game, 4, 4);
        for (int i = 0; i < 4; i++) Piece(game, "food_" + i, -6, Row(4, i));
        Build.Obj("dog", game, 4, -1).Skel(3);
        Build.Obj("dog_crumbs", game, 4, 1).Add<ParticleSystem>();
        Transform mouth = Build.Obj("dog_mouth", game, 4, 1);
        for (int i = 0; i < 2; i++)
        {
            Transform hint = Build.Obj("dog_hint_" + i, mouth);
            hint.Sprite();
            hint.gameObject.SetActive(false);
        }
    }

    // Game 48: three balls (bodies without gravity, fail sign at child 0), the goal tagged "Finish" and a wall.
    static void DropIn(Transform game)
    {
        Counts(game, 3, 3);
        for (int i = 0; i < 3; i++)
        {
            Transform ball = Piece(game, "ball_" + i, -6, Row(3, i) * 1.2f);
            ball.Add<Rigidbody2D>().gravityScale = 0;
            Build.Obj("ball_fail_" + i, ball).Sprite();
        }
        Transform goal = Build.Obj("goal", game, 4, -4);
        goal.localScale = new Vector3(6, 1, 1);
        goal.Sprite();
        goal.Box();
        goal.gameObject.tag = "Finish";
        Transform wall = Build.Obj("wall", game, 0, 3);
        wall.Sprite();
        wall.Box();
    }

    // Game 26: pieces with ObjectDrag_26, numbered targets tagged "Finish"; the stage's ObjSuper and everyGimmick.
    static void Numbered(Transform game)
    {
        Counts(game, 3, 3);
        game.Add<ObjSuper>();
        game.Add<everyGimmick>();
        for (int i = 0; i < 3; i++) Piece(game, "piece_" + i, -6, Row(3, i) * 1.2f).Add<ObjectDrag_26>();
        for (int i = 3; i >= 1; i--)
        {
            Transform number = Build.Obj("number_" + i, game, 3 * i - 3, 2 - i);
            number.Sprite();
            number.gameObject.tag = "Finish";
            number.Add<GimmickInter>().num = i;
        }
    }
}
