// Game stages III.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<StageDef> StagesIII = new List<StageDef>();
}
