/*
 * Placement guide that shows at most one child at a time; nextTempPosition hides all children and
 * lifts the guide by positionAdd, 0.3 by default, for the next layer.
 */
using UnityEngine;

public class DishTemp : MonoBehaviour
{

    float dX;

    public float positionAdd =0.3f;

    public bool sandwich = true;

    public void nextTempPosition()
    {
        deSelect();
        PositionUtil.addPosition(transform, 9999, positionAdd);
        dX = transform.localScale.x;
        
      
    }
    void Start()
    {
        deSelect();
    }

    public void selectTemp(int index, bool isMinusX)
    {
        deSelect();
        transform.GetChild(index).gameObject.SetActive(true);

    }
    public void deSelect()
    {
        foreach (Transform tr in transform)
        {
            tr.gameObject.SetActive(false);
        }
    }
}
