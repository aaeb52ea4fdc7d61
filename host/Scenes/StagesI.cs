// Game stages I.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<StageDef> StagesI = new List<StageDef>();
}
