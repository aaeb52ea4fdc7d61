// Scene "2_TobiLite": the title page, the game session, the ending and the promotion page; and the game
// stages bubbles (20) and crossing (13).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Stages built in this scene. BuildMain turns every entry of Stages into a trigger, using its
    /// index, background colour and game type.
    /// </summary>
    static readonly List<StageDef> MainStages = new List<StageDef>
    {
        new StageDef(20, GameTrigger.State.blue, GameTrigger.State2.pop, BuildBubbles),
        new StageDef(13, GameTrigger.State.green, GameTrigger.State2.cross, BuildCrossing),
    };

    /// <summary>
    /// One full-screen background sprite per name, in this order. The names match the
    /// GameTrigger.State values the stages use as backgrounds.
    /// </summary>
    static readonly string[] BgColours = { "violet", "yellow", "green", "purple", "blue", "orange", "pink", "dot_violet" };

    static void BuildMain()
    {
        // The camera sits at z -10 and looks toward z 0. The MainCamera tag is what makes
        // Camera.main, used by Program.Target and EyeTest, find it.
        Transform camObj = Build.Obj("Main Camera");
        camObj.gameObject.tag = "MainCamera";
        camObj.localPosition = new Vector3(0, 0, -10);
        Camera cam = camObj.Add<Camera>();

        Info info = Build.Obj("Info").Add<Info>();
        info.snd_0 = Build.Obj("SoundCtrl").Add<SoundCtrl>();
        info.dust_wh = Piece("DustWH", t => t.Add<ParticleSystem>());
        info.crack_Eff = Piece("CrackEff", t =>
        {
            t.Add<ParticleSystem>(); t.Add<EffDestroyer>(); t.Add<HammerEff>();
            Build.Obj("Crack_0", t).Sprite(); Build.Obj("Crack_1", t).Sprite();
        });
        Component[] sandwiches = new Component[7], icecreams = new Component[6];
        // The lambda captures the loop variable, but Piece runs it at once, so each sandwich gets
        // the i of its own pass: 0 to 6 here, and 0 to 5 for the ice creams.
        for (int i = 0; i < 7; i++) sandwiches[i] = Piece("Sandwich", t => t.Add<DishObj>().ObjIndex = i);
        for (int i = 0; i < 6; i++) icecreams[i] = Piece("IceCream", t => t.Add<DishObj>().ObjIndex = i);
        info.sandwich_0 = sandwiches[0]; info.sandwich_1 = sandwiches[1]; info.sandwich_2 = sandwiches[2];
        info.sandwich_3 = sandwiches[3]; info.sandwich_4 = sandwiches[4]; info.sandwich_5 = sandwiches[5];
        info.sandwich_6 = sandwiches[6];
        info.icecream_0 = icecreams[0]; info.icecream_1 = icecreams[1]; info.icecream_2 = icecreams[2];
        info.icecream_3 = icecreams[3]; info.icecream_4 = icecreams[4]; info.icecream_5 = icecreams[5];
        // No fill, so the obstacle prefab is just a blank sprite.
        info.obstacle_0 = Piece("Obstacle", null);
        info.footShadow_0 = Piece("FootShadow", t => t.Add<FootShadow>());
        info.starSelectCircle_0 = Piece("StarCircle", t => t.Add<TextEff>());
        info.confetti_0 = Piece("Confetti_0", t => { t.Add<ParticleSystem>(); t.Add<EffDestroyer>(); });
        info.confetti_1 = Piece("Confetti_1", t => { t.Add<ParticleSystem>(); t.Add<EffDestroyer>(); });
        info.confetti_2 = Piece("Confetti_2", t => { t.Add<ParticleSystem>(); t.Add<EffDestroyer>(); });

        EffectCtrl eff = Build.Obj("EffectCtrl").Add<EffectCtrl>();
        eff.downeff = Particle("DownEff", eff.transform);
        eff.stareff = Particle("StarEff", eff.transform);
        eff.starfineff = Particle("StarFinEff", eff.transform);
        Particle("ShinyDot", eff.transform);

        Transform bg = Build.Obj("GUI_BGcolor");
        // At z 10, behind everything at z 0 or in front of it, as seen from the camera at -10.
        bg.localPosition = new Vector3(0, 0, 10);
        bg.Add<GUI_BGcolor>();
        // Each sprite is 1x1 unit, so scaling by 19.2 x 10.8 makes it a 19.2 by 10.8 unit
        // backdrop.
        foreach (string c in BgColours) Build.Obj(c, bg).Sprite().transform.localScale = new Vector3(19.2f, 10.8f, 1);

        // The title page comes before GUI_main: an Escape that reopens it from a game is not seen again by it.
        Transform page = Build.Obj("TitlePage");
        // In front of the falling items and dots, as is Tobi.
        IntroStartButton start = Build.Obj("StartButton", page, 0, -3.5f).Add<IntroStartButton>();
        // Pulled to z -3. The items sit at -2 and TobiBig at -1, so the button is the nearest of
        // the title page's objects.
        start.transform.localPosition += new Vector3(0, 0, -3);
        start.transform.Sprite();
        start.transform.Box(3, 1.5f);
        Build.Obj("StartOn", start.transform).Sprite();
        Build.Obj("StartOff", start.transform).Sprite();
        start.titleTran = Build.Obj("Title", page, 0, 3);
        start.titleTran.Sprite();
        Transform tobiBig = Build.Obj("TobiBig", page, -6, -1);
        tobiBig.localPosition += new Vector3(0, 0, -1);
        tobiBig.Skel(11);
        tobiBig.Box(3, 4);
        tobiBig.Add<IntroTobiBig>();
        Transform items = Build.Obj("Items", page);
        for (int i = 0; i < 4; i++)
        {
            // Items 0 to 2 go down a column-like diagonal at (2,3), (4,0) and (6,-3); item 3 is
            // placed lower, at (8,-5.5).
            Transform item = Build.Obj("Item_" + i, items, 2 + 2 * i, i < 3 ? 3 - 3 * i : -5.5f);
            item.localPosition += new Vector3(0, 0, -2);
            item.gameObject.tag = "IntroItem";
            item.Sprite();
            item.Circle(0.5f).isTrigger = true;
            item.Add<Rigidbody2D>();
            item.Add<ItemButt>();
        }
        Transform dotPattern = Build.Obj("DotPattern", page, 0, -5.4f);
        // DotPattern is at y -5.4 and the offset is -1, so the trigger strip lies around y -6.4
        // and is 24 units wide.
        BoxCollider2D bottom = dotPattern.Box(24, 0.4f);
        bottom.offset = new Vector2(0, -1);
        bottom.isTrigger = true;
        Transform dot = Build.Obj("Dot");
        dot.gameObject.tag = "IntroDot";
        dot.Circle(0.25f).isTrigger = true;
        // A gravity scale of 0.02 makes the dots sink very slowly.
        dot.Add<Rigidbody2D>().gravityScale = 0.02f;
        dot.Add<DotSap>();
        for (int i = 0; i < 3; i++) Build.Obj("DotLook_" + i, dot).Sprite();
        // The dot is built as a root object and then taken out of the scene, so DotPattern gets it
        // only as a prefab to copy.
        dotPattern.Add<DotPattern>().dots = dot.Prefab();
        GameObject promo = BuildPromotion(null);
        start.promotionpage = promo;

        Transform gameAllObj = Build.Obj("GameAll");
        GameAll all = gameAllObj.Add<GameAll>();
        gameAllObj.Add<GameLoader>();
        all.isGameLoad = true;
        all.testgameIndex = 999;
        // One trigger per stage, named trigger_<gameIndex> and kept in the order of Stages.
        foreach (StageDef def in Stages)
        {
            GameTrigger trig = Build.Obj("trigger_" + def.gameIndex, gameAllObj).Add<GameTrigger>();
            trig.gameIndex = def.gameIndex;
            trig.bgtype = def.bg;
            trig.gametype = def.type;
        }
        if (DebugGame.HasValue)
        {
            all.isDebug = true;
            // Set one below the stage's position in Stages: a debug stage at position 3 gives 2.
            // Program has already checked that the stage exists, so FindIndex does not return -1
            // here.
            all.gameIndex = Stages.FindIndex(d => d.gameIndex == DebugGame.Value) - 1;
        }
        info.All_Games = all;

        Transform guiObj = Build.Obj("GUI_main");
        GUI_main gui = guiObj.Add<GUI_main>();
        info.GuiMain_ = gui;
        gui.allGames = gameAllObj.gameObject;
        gui.startScene = page.gameObject;

        // GUI_main's children sit at fixed indexes 0 to 4. Build.Node creates them in order on
        // this fresh object. The z of -5 keeps the home button in front.
        Transform home = Build.Node(guiObj, "0", "HomeButton").At(8.7f, 4.5f);
        home.localPosition += new Vector3(0, 0, -5);
        home.Sprite();
        home.Circle(0.6f);
        Build.Obj("HomeIcon", home);
        Build.Obj("HomeConfirm", home).Sprite();
        gui.homeButton = home.Add<GUI_homeButt>();
        gui.homeButton.intro = start;

        Transform timeProg = Build.Node(guiObj, "1", "TimeProg").At(-6.5f, 4.7f);
        Transform timeIcon = Build.Obj("TimeIcon", timeProg);
        Transform timeBar = Build.Obj("TimeBar", timeProg);
        Build.Obj("Bar", timeBar).Sprite();
        Build.Obj("BarAni", timeBar).Add<Animator>();
        TimeProg tp = timeProg.Add<TimeProg>();
        tp.tobiIconAni = timeIcon.Skel(3);

        Transform slots = Build.Node(guiObj, "2", "SlotNums").At(3, 4.7f);
        // The hearts lie at local x 0 to 3.6 (4 x 0.9). A box 4.5 units wide with an offset of
        // 1.8, the middle of that span, covers them.
        slots.Box(4.5f, 1).offset = new Vector2(1.8f, 0);
        Transform nums = Build.Obj("Nums", slots);
        nums.Sprite();
        Transform hearts = Build.Obj("Hearts", slots);
        for (int i = 0; i < 5; i++)
        {
            Build.Obj("Num_" + i, nums).Sprite();
            Build.Obj("Heart_" + i, hearts, i * 0.9f, 0).Sprite();
        }
        Build.Obj("FlyHeart", slots, 0, -3).Sprite();
        Particle("Burst1", slots);
        Particle("Burst2", slots);
        Particle("HeartLand", slots);
        tp.slotnums = slots.Add<SlotNums>();

        EndingBridge bridge = guiObj.Add<EndingBridge>();
        bridge.hrtContainer = Build.Node(guiObj, "3", "EndHearts");
        // EndHearts sits at the origin, so the end hearts land at world x 3 to 6.6 and y 4.7, the
        // same spots as the SlotNums hearts.
        for (int i = 0; i < 5; i++) Build.Obj("EndHeart_" + i, bridge.hrtContainer, 3 + i * 0.9f, 4.7f).Sprite().gameObject.SetActive(false);

        Transform tgs = Build.Node(guiObj, "4", "Tobi_GameStart");
        Build.Obj("GameStartBG", tgs);
        Transform title = Build.Obj("GameTitle", tgs, 0, 1.5f);
        Transform phrases = Build.Obj("Phrases", title);
        for (int i = 0; i < 4; i++) Build.Obj("Phrase_" + i, phrases).Sprite();
        Transform titles = Build.Obj("Titles", title, 0, -1);
        // One title object per State2 name, in the order of the enum.
        foreach (string n in System.Enum.GetNames(typeof(GameTrigger.State2))) Build.Obj(n, titles).Sprite();
        // GameStartBG and GameTitle already fill children 0 and 1. "2/0" makes child 2 as a
        // placeholder with FailSign under it, and the next line renames that placeholder.
        Build.Node(tgs, "2/0", "FailSign").Sprite();
        tgs.GetChild(2).name = "TobiFail";
        // Builds child 3, a placeholder at 3/0, another placeholder at 3/0/0, and Voices at 3/0/1;
        // child 3 is then renamed TobiSucc.
        Transform voices = Build.Node(tgs, "3/0/1", "Voices");
        tgs.GetChild(3).name = "TobiSucc";
        foreach (string v in SoundCtrlPre.succVoclist) Build.Obj(v, voices).Sprite();
        Transform tobi = Build.Node(tgs, "4", "Tobi");
        tobi.Skel(6);
        tobi.gameObject.SetActive(false);
        Transform black = Build.Node(tgs, "5", "Black");
        black.Sprite();
        black.gameObject.SetActive(false);
        // Tobi_GameStart is added only after children 0 to 5 exist.
        tgs.Add<Tobi_GameStart>();

        Transform end = Build.Obj("EndingScene");
        end.localPosition = new Vector3(0, 0, -1);
        EndingSceneMain esm = end.Add<EndingSceneMain>();
        bridge.EndingScene_Main = esm;
        start.endingScene = end.gameObject;
        Transform endBox = Build.Obj("EndBox", end);
        // The text box and its back start low and weightless, with their colliders off; EndFloor,
        // at y -9.5, catches them once they drop.
        esm.EndingTextBox = Body("EndingTextBox", endBox, 0.24f, new Vector2(1, 1), Vector2.zero);
        Build.Obj("EndText", esm.EndingTextBox).Sprite();
        Body("EndBoxBack", endBox, 0.24f, new Vector2(1.5f, 0.2f), new Vector2(0, -0.9f));
        Particle("EndBoxEff", endBox);
        esm.EndingBoxBG = Build.Obj("EndBoxBG", end);
        for (int i = 0; i < 4; i++) Build.Obj("BoxBG_" + i, esm.EndingBoxBG, -6 + 4 * i, 0).Sprite();
        esm.stars = Build.Obj("Stars", end);
        for (int i = 0; i < 3; i++) Build.Obj("Star_" + i, esm.stars, -4 + 4 * i, 4.5f).Sprite();
        esm.dotBG = Build.Obj("DotBG", end);
        esm.dotBG.Sprite();
        Transform face = Build.Obj("TobiFace", end, 0, 0.5f);
        esm.tobiFace = face.gameObject;
        Transform faceContainer = Build.Obj("FaceContainer", face);
        Transform eatTobi = Build.Obj("EatTobi", face);
        esm.tobiAniList = new EyeTracking[2];
        for (int i = 0; i < 2; i++)
        {
            // The two eyes sit at x -0.4 and 0.4 in the face container, and each is given the
            // scene camera.
            esm.tobiAniList[i] = Build.Obj("Eye_" + i, faceContainer, -0.4f + 0.8f * i, 0.5f).Add<EyeTracking>();
            esm.tobiAniList[i].main_Camera = cam;
        }
        Transform body = Build.Obj("TobiBody", end, 0, -5);
        body.Skel(4);
        esm.tobiBody = body.gameObject;
        Transform foodObj = Build.Obj("FoodEat", end);
        FoodEat food = foodObj.Add<FoodEat>();
        // The same FoodEat is shared by EndingSceneMain and GUI_main.
        esm._foodEat = gui.tobiEat = food;
        food.face = Build.Obj("Face", faceContainer).Skel(6);
        food.eatAni = eatTobi.Skel(6);
        food.faceContainer = faceContainer;
        food.endBox = endBox;
        food.tobiBody = body;
        // Sixteen food sprites start inactive at local y -3.1, each with a 1x1 box.
        for (int i = 0; i < 16; i++)
        {
            Transform f = Build.Obj("Food_" + i, foodObj, 0, -3.1f);
            f.Sprite();
            f.Box(1, 1);
            f.gameObject.SetActive(false);
        }
        // A floor below the screen stops the end box when it drops.
        Build.Obj("EndFloor", end, 0, -9.5f).Box(30, 1);
    }

    /// <summary>A prefab (an object outside the scene) with a blank sprite.</summary>
    static Component Piece(string name, System.Action<Transform> fill)
    {
        // Builds a root object with a blank sprite, runs the optional fill on it, then takes it
        // out of the scene as a prefab.
        Transform t = Build.Obj(name);
        t.Sprite();
        fill?.Invoke(t);
        return t.Prefab();
    }

    static Transform Particle(string name, Transform parent)
    {
        Transform t = Build.Obj(name, parent);
        t.Add<ParticleSystem>();
        return t;
    }

    /// <summary>A piece of the end box: a weightless body whose box collider is switched on when it drops.</summary>
    static Transform Body(string name, Transform parent, float x, Vector2 size, Vector2 offset)
    {
        // Every piece of the end box starts at local y -5.57, with only x, size and offset set per
        // piece.
        Transform t = Build.Obj(name, parent, x, -5.57f);
        t.Sprite();
        t.Add<Rigidbody2D>().gravityScale = 0;
        BoxCollider2D box = t.Box(size.x, size.y);
        box.offset = offset;
        box.enabled = false;
        return t;
    }

    /// <summary>Bubbles (20): five bubbles float up from the bottom; tapping one pops it.</summary>
    static void BuildBubbles(Transform game)
    {
        GameInterface gi = game.GetComponent<GameInterface>();
        // Five bubbles to place and five pops to win.
        gi.ObjectNum = gi.SuccIndex = 5;
        game.GetComponent<SoundInter>().downsnd = "random20";
        for (int i = 0; i < 5; i++)
        {
            Transform b = Build.Obj("Bubble_" + i, game, -6 + 3 * i, -4);
            Build.Obj("BubbleLook", b).Skel(8);
            b.Add<PolygonCollider2D>().size = new Vector2(1.4f, 1.4f);
            b.GetComponent<PolygonCollider2D>().isTrigger = true;
            b.Add<Rigidbody2D>();
            b.Add<BubbleFloat>();
        }
        // Placed under the game's parent rather than the game itself, at y 7, as a 30-unit-wide
        // trigger tagged "collL".
        Transform top = Build.Obj("BubbleTop", game.parent, 0, 7);
        top.gameObject.tag = "collL";
        top.Box(30, 1).isTrigger = true;
    }

    /// <summary>Crossing (13): tapping the road while the light is green walks Tobi one half across.</summary>
    static void BuildCrossing(Transform game)
    {
        GameInterface gi = game.GetComponent<GameInterface>();
        // One object and a single success count.
        gi.ObjectNum = gi.SuccIndex = 1;
        game.GetComponent<SoundInter>().upsuccsnd = "success_c";
        Transform road = Build.Obj("Crossing", game, 0, -1);
        road.Box(16, 6);
        Particle("Cheer", road);
        Transform tobi = Build.Obj("Tobi13", game, -5.46f, -1);
        Particle("Beam", Build.Obj("BeamHolder", tobi));
        Build.Obj("TobiWalk", tobi).Skel(4);
        Build.Obj("TobiHappy", tobi).Sprite();
        Build.Obj("BanIcon", tobi, 0, 1.5f).Sprite();
        for (int i = 1; i <= 2; i++)
        {
            // The two lights sit at x -2 and x 3, at y 2.5.
            Transform light = Build.Obj("Light" + i, game, -2 + 5 * (i - 1), 2.5f);
            Build.Obj("Red", light).Sprite();
            Build.Obj("Green", light).Sprite();
        }
        Build.Obj("Cars", game, 0, 3.5f).Skel(1);
    }
}
