/*
 * Shows one coloured child at a time on a thumb and uses isSelected as a lock. tempColor previews
 * a colour, selectColor shows one with a brief bright flash, and selectedColor forces a colour and
 * sets the lock. Once the lock is set, deSelect, tempColor and selectColor do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class ManicThumb : MonoBehaviour {
    public bool isSelected = false;

	void Start () 
    {
        deSelect();
        foreach (Transform target in transform)
        {
            // Every colour child starts at half alpha, so only selectedColor's fade brings one to
            // full opacity.
            target.GetComponent<SpriteRenderer>().material.DOFade(0.5f, 0);
        }
	}

    public void tempColor(int index)
    {
        if (!isSelected)
        {
            deSelect();
            transform.GetChild(index).gameObject.SetActive(true);
        }
    }

    public void deSelect()
    {
        if (!isSelected)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    public void selectColor(int index)
    {
        if (!isSelected)
        {
            deSelect();
            transform.GetChild(index).gameObject.SetActive(true);
            // Setting the colour to 3,3,3,3 and tweening back to white over 0.2 s gives a short
            // overbright flash.
            transform.GetChild(index).GetComponent<SpriteRenderer>().material.DOColor(new Color(3, 3, 3, 3), 0);
            transform.GetChild(index).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.2f).SetDelay(0.03f);
        }
    }

    public void selectedColor(int index)
    {
        // deSelect runs before isSelected is set, so on an unlocked thumb it still clears the
        // children.
        deSelect();
        transform.GetChild(index).gameObject.SetActive(true);
        transform.GetChild(index).GetComponent<SpriteRenderer>().material.DOKill(false);
        transform.GetChild(index).GetComponent<SpriteRenderer>().material.DOFade(1, 0).SetDelay(0.2f);
        isSelected = true;
    }
}
