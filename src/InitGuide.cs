/*
 * Tracks a slide index from 0 up to slideNumberMAX and hides the next or previous button when the
 * index reaches an end. The guide dialog comes from the constructor and is shown or hidden
 * directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

class InitGuide:MonoBehaviour
{   
    private int slideNumber;
    private int slideNumberMAX;
    private GameObject GuideDialog;
    
    public GameObject GuideDialogNext;
    public GameObject GuideDialogPrev;

   public InitGuide(GameObject GuideDialog, int slideNumberMAX)
    {
        this.slideNumber = 0;
        this.slideNumberMAX = slideNumberMAX;
        this.GuideDialog = GuideDialog;
    }

    
    public void showGuide()
    {
        GuideDialog.SetActive(true);
    }

    public void hideGuide()
    {
        GuideDialog.SetActive(false);
    }

    public void next()
    {
        if (slideNumber < slideNumberMAX){ slideNumber++; }
        if(slideNumber >= slideNumberMAX) { GuideDialogNext.SetActive(false); }
    }

    public void prev()
    {
        if (slideNumber > 1) { slideNumber--; }
        // Decrementing stops at 1 but the index starts at 0, so prev at the start hides the button
        // without changing the index.
        if (slideNumber <= 1) { GuideDialogPrev.SetActive(false); }
    }
}
