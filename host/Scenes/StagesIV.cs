// Game stages IV.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<StageDef> StagesIV = new List<StageDef>();
}
