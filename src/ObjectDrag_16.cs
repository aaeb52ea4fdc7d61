/*
 * Adds nothing of its own; all behaviour is inherited from ObjectDragInter.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
public class ObjectDrag_16 : ObjectDragInter
{
	
}
