// Scene "2_TobiLite": the title page, the game session, the ending and the promotion page.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<StageDef> MainStages = new List<StageDef>();

    static void BuildMain()
    {
        Build.Obj("Info").Add<Info>();
    }
}
