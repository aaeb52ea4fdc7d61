// The promotion page of "2_TobiLite" and its parental gate.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Builds the promotion objects under parent; returns the object that holds LinkPageMain.
    /// Call it after the title page (the parent of IntroStartButton) is built: the page hides and shows it.</summary>
    static GameObject BuildPromotion(Transform parent)
    {
        GameObject title = UnityEngine.Object.FindObjectOfType<IntroStartButton>().transform.parent.gameObject;
        Transform page = Build.Obj("LinkPageMain", parent);
        page.position = new Vector3(0, 0, -1);
        LinkPageMain main = page.Add<LinkPageMain>();
        main.xmlURL = PromoFeed.Url();
        main.productName = "samplegame";

        Transform icon = Build.Obj("LinkPageIcon", page, 8.4f, 4.3f);
        icon.Add<BoxCollider>().size = new Vector3(1.3f, 1.3f, 1);
        main.icon = icon.Add<LinkPageIcon>();
        main.icon.IntroPage = title;

        Transform sub = Build.Obj("LinkPageSub", page);
        LinkPageSub list = main.subpage = sub.Add<LinkPageSub>();
        Transform bg = Build.Obj("BG", sub);
        bg.localPosition = new Vector3(0, 0, 0.5f);
        bg.localScale = new Vector3(19.2f, 10.8f, 1);
        bg.Sprite();
        list.BG = bg.gameObject;
        list.subListContainer = Build.Obj("List", sub, 0, 2.95f);
        // Before the gate: on Escape its Update runs first and, paused while the gate is open, lets the gate close.
        Transform home = Build.Obj("LinkPageHomeButton", sub, 8.4f, 4.3f);
        home.localScale = new Vector3(0.7f, 0.7f, 1);
        home.Sprite();
        home.Box(1.5f, 1.5f);
        list.linkPageHomeButt = home.Add<LinkPageHomeButton>();
        list.linkPageHomeButt._LinkPageMain = main;
        list.linkPageHomeButt.IntroPage = title;
        ParentPage gate = Gate<ParentPage>(sub);
        list.parent_popup = gate.gameObject.AddComponent<ParentPopup>();
        list.parent_popup.popupkeyImgComtainer = gate.transform.Find("KeyImage");

        // ParentPageSingle: nothing in src opens it; in the scene a button's click event (wired in the
        // inspector) would call its open(). StoreButton stands in for that button.
        ParentPageSingle single = Gate<ParentPageSingle>(page);
        // A popup over the title page: in front of its start button (z -3), whose pulse reaches the digits.
        single.transform.localPosition += new Vector3(0, 0, -3);
        Transform store = Build.Obj("StoreButton", page, -8.4f, -4.4f);
        store.Sprite();
        store.Box();
        store.Add<OpenOnTap>().page = single;

        // What the user reads on screen and show does not print: the rotating icon, the gate's key image
        // and spelled digits.
        Watch("icon", () => icon.Cast<Transform>().Select(t => t.GetComponent<SpriteRenderer>())
            .FirstOrDefault(r => r != null && r.enabled && r.gameObject.activeInHierarchy)?.sprite.name);
        Watch("key", () => gate.gameObject.activeInHierarchy ? list.parent_popup.popupkeyImgComtainer.GetComponent<SpriteRenderer>().sprite?.name : null);
        Watch("gate", () => gate.gameObject.activeInHierarchy ? gate.NumberText.text : null);
        Watch("gate", () => single.gameObject.activeInHierarchy ? single.NumberText.text : null);
        return page.gameObject;
    }

    /// <summary>A parental gate page named "ParentPage" (NumberA and ParentBack find it by that name): child 0
    /// ParentClose, child 1 ParentBack, the key image, the spelled digits, L_Number (four NumberB, then their
    /// four question marks) and R_Number (ten NumberA labelled 0-9).</summary>
    static T Gate<T>(Transform parent) where T : ParentPage
    {
        Transform gate = Build.Obj("ParentPage", parent);
        gate.localPosition = new Vector3(0, 0, -1);
        Button<ParentClose>(gate, "ParentClose", 7.5f, 3.8f);
        Button<ParentBack>(gate, "ParentBack", 7.5f, -2.5f);
        Build.Obj("KeyImage", gate, -3, 0.5f).Add<SpriteRenderer>();
        Text text = Build.Obj("NumberText", gate, 0, 3.5f).Add<Text>();
        Transform left = Build.Obj("L_Number", gate, 0, 1.5f);
        for (int i = 0; i < 4; i++) Build.Obj("Digit" + i, left, i * 1.2f - 1.8f).Add<Text>();
        for (int i = 0; i < 4; i++) Build.Obj("Question" + i, left, i * 1.2f - 1.8f).Sprite();
        for (int i = 0; i < 4; i++) left.GetChild(i).Add<NumberB>();
        Transform right = Build.Obj("R_Number", gate, 0, -2.5f);
        for (int i = 0; i < 10; i++)
        {
            Transform n = Build.Obj("Num" + i, right, i * 1.2f - 5.4f);
            n.Sprite();
            n.Box();
            n.Add<Text>().text = i.ToString();
            n.Add<NumberA>();
        }
        T page = gate.Add<T>();
        page.NumberText = text;
        page.L_Number = left.gameObject;
        page.R_Number = right.gameObject;
        return page;
    }

    static void Button<T>(Transform gate, string name, float x, float y) where T : UI_subIcon
    {
        Transform b = Build.Obj(name, gate, x, y);
        b.Sprite();
        b.Box();
        Build.Obj("Pressed", b).Sprite();
        b.Add<T>();
    }

    /// <summary>Prints "[screen] what value" each time the value seen there changes to another one.</summary>
    static void Watch(string what, Func<string> seen)
    {
        string last = null;
        Engine.Frame += dt =>
        {
            string now = seen();
            if (now != null && now != last) Engine.Print("screen", what + " " + Path.GetFileName(now));
            last = now;
        };
    }
}

/// <summary>Host stand-in for a UI button whose click event calls ParentPageSingle.open().</summary>
public class OpenOnTap : MonoBehaviour
{
    public ParentPageSingle page;
    void OnMouseDown() { page.open(); }
}
