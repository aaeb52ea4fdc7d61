// Game stages II.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<StageDef> StagesII = new List<StageDef>();
}
