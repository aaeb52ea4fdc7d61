/*
 * Sets up and scores one mini-game scene. On Start, gameInit attaches a behaviour component to
 * each of the first ObjectNum children, chosen by gameIndex. The game then registers itself as
 * Info.currentGame and enables the home button. Child behaviours report progress through
 * succIntAdd, and reaching SuccIndex schedules gameSucc after succdelay. fail pushes the counter
 * far below SuccIndex and cancels any pending gameSucc.
 */
using UnityEngine;
using Fungus;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameInterface : MonoBehaviour
{
    /// <summary>
    /// Only its length, ObjectNum, is read; it bounds the setup loop.
    /// </summary>
    private Transform[] matchObjectList;
    /// <summary>
    /// Count of leading children treated as playable objects. For games 1 and 5, the child at index
    /// ObjectNum holds one slot per object.
    /// </summary>
    public int ObjectNum;
    public int gameIndex, SuccIndex;
    /// <summary>
    /// Hides the finished target, drops it from TargetListForSingle and reveals one random
    /// remaining target; once the list is empty, nothing more is shown.
    /// </summary>
    public void PencilNext(GameObject target)
    {
        target.SetActive(false);
        TargetListForSingle = ArrUtil.removeElement(TargetListForSingle, target);

        if (TargetListForSingle.Length > 0)
        {
            // With 3 targets left, r falls in 0..2, because the int overload excludes its upper
            // bound.
            int r = Random.Range(0, TargetListForSingle.Length);
            TargetListForSingle[r].SetActive(true);
        }
    }
    public State bgtype;


 
     
    public float limitTime=20;

    public State2 gametype;

     
    /// <summary>
    /// Seconds between the final success step and the gameSucc call.
    /// </summary>
    public float succdelay=0.5f;
         
    /// <summary>
    /// Counts successful steps; it is set to -99 by fail.
    /// </summary>
    public int currentSuccInt;
    
    /// <summary>
    /// Created only for gameIndex 9. It holds, per child index, the parent of that pencil's drag
    /// target, which PencilNext then shrinks.
    /// </summary>
    private GameObject[] TargetListForSingle;
    public enum State
    {
        orange,
        blue,
        purple,
        green,
        yellow,
        violet,
        pink,
        dot_violet

    }
    public enum State2
    {
        drop,
        smash,
        cross,
        blow,
        wipe,
        climb,
        extinguish,
        jump,
        brush,
        find,
        draw,
        pull,
        paint,
        clean,
        rescue,
        spin,
        hammer,
        match,
        mow,
        catch_,
        decorate,
        pop,
        crack,
        feed,
        fillbucks,
        waterplants,
        connect
    }

    private void Awake()
    {
        
    }
    /// <summary>
    /// gameInit runs first, so every child component exists before the game is published as
    /// Info.currentGame. In intro mode, the loader is then told to close the game.
    /// </summary>
    private void Start()
    {
        gameInit();
        Info.currentGame = this;
        Info.GuiMain.homeButton.activate();
        
        if (Info.GuiMain.homeButton.intro.isIntroBool == true)
        {
            Info.allGames.loader.gameClose();
        }
        

    }
    private void gameInit()
    {
        matchObjectList = new Transform[ObjectNum];

        // Index in 0..ObjectNum-1; games 7, 9 and 11 compare it with j, so exactly one child is
        // marked as the target.
        int target = Random.Range(0, ObjectNum);

        if (gameIndex == 9)
        {


            // Allocated before the loop because case 9 fills it by child index.
            TargetListForSingle = new GameObject[ObjectNum];

        }
        if(gameIndex==24 ||gameIndex==25){
            this.transform.GetChild(6).gameObject.SetActive(true);

        }
        if (this.gameIndex == 23)
        {
            // The ToothBrushing list is sized before the loop, since case 23 stores each tooth
            // into it by index.
            this.GetComponentInChildren<ToothBrushing>().list = new Transform[this.ObjectNum];
        }

        // Collects the target slots for games 1 and 5, which are shuffled and repositioned after
        // the loop; for other games, its entries stay null.
        Transform[] list = new Transform[ObjectNum];

        // Children are addressed by sibling index, so children 0..ObjectNum-1 must be the playable
        // objects, and fixed indexes such as 6, 15 and ObjectNum must exist for the games that
        // read them.
        for (int j = 0; j < matchObjectList.Length; j++)
        {
            GameObject c = this.transform.GetChild(j).gameObject;

            switch (this.gameIndex)
            {

                case 1:
                    c.AddComponent<Shoe_01>();
                    c.GetComponent<Shoe_01>().objDrag = c.AddComponent<ObjectDrag_01>();
                    // Slot j under child ObjectNum pairs with shoe j; its first child becomes the
                    // drag target, and the slot itself is saved in list.
                    c.GetComponent<Shoe_01>().objDrag.targetObject = this.transform.GetChild(this.ObjectNum).GetChild(j).GetChild(0).gameObject;
                    list[j] = this.transform.GetChild(this.ObjectNum).GetChild(j);
                    break;
                case 2:
                    c.AddComponent<Band_06>();
                    c.GetComponent<Band_06>().addChildInt = this.ObjectNum;
                    c.GetComponent<Band_06>().eff = this.transform.GetChild(15).GetComponent<ParticleSystem>();
            
                    break;
                case 3:
                    c.AddComponent<Socks_03>();

                    break;
                case 4:
                    c.AddComponent<Band_06>();
                    c.GetComponent<Band_06>().addChildInt = ObjectNum;
                    c.GetComponent<Band_06>().saurSetup();

                    break;
                case 5:
                    c.AddComponent<Shoe_01>();
                    c.GetComponent<Shoe_01>().objDrag = c.AddComponent<ObjectDrag_01>();
                    c.GetComponent<Shoe_01>().objDrag.targetObject = this.transform.GetChild(this.ObjectNum).GetChild(j).GetChild(0).gameObject;
                    c.GetComponent<Shoe_01>().objDrag.addtScale = 0.5f;
                    list[j] = this.transform.GetChild(this.ObjectNum).GetChild(j);
                    c.GetComponent<Shoe_01>().limitY2 = 40;
                    break;
                case 6:

                    c.AddComponent<Band_06>();
                    c.GetComponent<Band_06>().addChildInt = ObjectNum;
                    c.GetComponent<Band_06>().addScale = 0.75f;
                    c.GetComponent<Band_06>().addY = 0.15f;

                    c.GetComponent<Band_06>().bandTargetSetup();
                    break;
                case 7:
                    c.AddComponent<Scarf_07>();
                    c.GetComponent<Scarf_07>().setTarget(j == target);

                    break;
                case 8:


                    c.AddComponent<Band_06>();
                    // Unlike games 2, 4 and 6, this one uses a fixed 7 instead of ObjectNum.
                    c.GetComponent<Band_06>().addChildInt = 7;
                    c.GetComponent<Band_06>().isSour = c.GetComponent<Band_06>().isRobot = true;


                    break;
                case 9:
                    c.AddComponent<Pencil_09>();
                    c.GetComponent<Pencil_09>().pencilsetTarget(j == target);
                    // Stores the parent of the pencil's drag target, which PencilNext later hides
                    // and reveals.
                    TargetListForSingle[j] = c.GetComponent<Pencil_09>().objDrag.targetObject.transform.parent.gameObject;

                    break;
                case 10:
                    c.AddComponent<ObjectDrag_10>();

                    break;
                case 11:
                    c.AddComponent<Scarf_07>();
                    c.GetComponent<Scarf_07>().defaulTarget(j == target);
                    break;
                case 13:
                    c.AddComponent<Walking_13>();

                    break;
                case 14:
                    
                    break;
                case 15:
                 
                    break;
                case 16:
                    c.AddComponent<Dish_16>();

                    break;
                case 17:
                    c.AddComponent<IceCream_17>();

                    break;
                case 20:
                    
                    c.AddComponent<BubbleObject_20>();
                    c.GetComponent<BubbleObject_20>().crackTryIndex = 1;
                    c.GetComponent<BubbleObject_20>().brokenStepTotal = 1;
                    break;
                case 21:

                    c.AddComponent<CrackObject_39>();
                    c.GetComponent<CrackObject_39>().crackTryIndex = 1;
                    c.GetComponent<CrackObject_39>().brokenStepTotal = 1;
                    c.GetComponent<CrackObject_39>().mosSetup();
                    break;
                case 23:

                    c.AddComponent<Teeth_23>();
                    // Fills the list allocated before the loop, so ToothBrushing sees every tooth
                    // transform in child order.
                    this.GetComponentInChildren<ToothBrushing>().list[j] = c.transform;

                    break;
                case 24:
                    
                    c.AddComponent<Manic_24>();
                    break;
                case 25:
                    c.AddComponent<Manic_24>();
                    break;
                case 2499:
                    c.AddComponent<Manic_2499>();

                    break;
                case 2599:
                    c.AddComponent<Manic_2499>();

                    break;
                case 28:
                    c.AddComponent<Fire_28>();

                    break;
                case 29:
                   
                    break;
                case 32:

                    c.AddComponent<Cake_32>();
                    break;
                case 3299:
                    c.AddComponent<Cake_32>();

                    break;

                case 36:

                    c.AddComponent<Propeler_37>();
                    c.GetComponent<Propeler_37>().isFlower = true;
                    break;
                case 37:
                  
                    c.AddComponent<Propeler_37>();
                    c.GetComponent<Propeler_37>().isPropel = true;
                    break;
                case 38:
                    c.AddComponent<Propeler_37>();
                    c.GetComponent<Propeler_37>().isBettery = true;

                    break;
                case 39:

                    c.AddComponent<CrackObject_39>();
                    break;
                case 40:
                    c.AddComponent<CrackObject_39>();
                    c.GetComponent<CrackObject_39>().nailSetup();
                    break;
                case 41:
                    c.AddComponent<Tobi_41>();

                    break;
                case 47:
                    c.AddComponent<Doll_47>();
                    break;
                case 48:
                    c.AddComponent<ObjectDrag_48>();
                    break;
                case 5099:
                    c.AddComponent<Candle_5099>();
                    break;
                case 51:
                    c.AddComponent<Mixjam_51>();

                    break;
                

                case 53:

                    c.AddComponent<Pump_53>();
                    break;
                case 54:
                   
                    c.AddComponent<Gear_54>();
                    break;
                case 55:
                    c.AddComponent<Pipe_55>();

                    break;
                case 56:
                    c.AddComponent<Eat_56>();
                    break;
                case 57:

                    c.AddComponent<Fire_28>();
                    break;
                case 58:
                    c.AddComponent<Fire_58>();
                    break;
                case 59:
                    c.AddComponent<Candle_5099>();
                    break;
                case 5999:
                    c.AddComponent<Candle_5099>();
                    break;

                case 60:
                    c.AddComponent<Pot_60>();

                    break;
                // Indexes with no case, such as 12 or 18, leave the children without added
                // components.
                default:
                    break;
            }

        }

        // Shuffles the four shoe slots and lays them out with second coordinate i * -6, giving 0,
        // -6, -12 and -18; this needs ObjectNum of at least 4.
        if (gameIndex == 1)
        {
            list = ArrUtil.Shuffle(list);

            for (int i = 0; i < 4; i++)
            {
                PositionUtil.setPosition(list[i], 9999, (float)i * -6, 9999, true);


            }

        }
        // Same layout for five slots with a step of -9 (0 down to -36); this needs ObjectNum of at
        // least 5.
        if (gameIndex == 5)
        {
            list = ArrUtil.Shuffle(list);

            for (int i = 0; i < 5; i++)
            {
                PositionUtil.setPosition(list[i], 9999, (float)i * -9, 9999, true);


            }

        }


    }

    /// <summary>
    /// CancelInvoke drops a gameSucc that is already scheduled, so a success just before failing
    /// does not complete the game.
    /// </summary>
    public void fail()
    {
        currentSuccInt = -99;
        CancelInvoke();
    }

    /// <summary>
    /// With SuccIndex 3, the first two calls play the step sound, and the third schedules gameSucc.
    /// A fourth call gives 4, which is not equal to 3, so it does not trigger again.
    /// </summary>
    public void succIntAdd()
    {
        currentSuccInt++;
        if (currentSuccInt == SuccIndex)
        {
            // Invoke finds gameSucc by its name string, so renaming that method silently stops
            // completion.
            Invoke("gameSucc", succdelay);
            Info.GuiMain.homeButton.inactivate();
            Info.GuiMain.timeStop();
            SoundCtrlPre.complete_snd_play(0, 2);
        }
        else
            SoundCtrlPre.succstep_play();
    }

    /// <summary>
    /// Runs succdelay seconds after the last step and hands the success screen to the GUI.
    /// </summary>
    private void gameSucc()
    {
        Info.GuiMain.succ();
        SoundCtrlPre.complete_tobi_play();
   
    }

    void OnDestroy()
    {
  
    }


}
