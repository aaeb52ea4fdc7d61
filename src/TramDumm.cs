/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using DG.Tweening;

public class TramDumm : MonoBehaviour {
}
