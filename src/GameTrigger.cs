/*
 * Holds per-trigger settings: a gameIndex plus background and game-type enums whose members match
 * GameInterface's State and State2 in the same order, so their integer values correspond.
 */
using UnityEngine;
using DG.Tweening;
using Fungus;
public class GameTrigger : MonoBehaviour
{
    public int gameIndex;
    public State bgtype;
    public State2 gametype;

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
}
