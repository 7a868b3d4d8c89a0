/*
 * Runs a guide dialog of up to twenty slides, each a sprite and text pair set in the inspector.
 * Start opens it on slide 1. next and prev move a 1-based index within 1 to slideNumberMAX and
 * pass it to changeSlide. changeSlide shows or hides the previous and next buttons for the ends,
 * then writes the slide's text and sprite into the dialog's Text and Image components, looked up
 * through getImage and getDetail.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class InitGuideManager : MonoBehaviour {
    /// <summary>
    /// The 1-based index of the slide on screen. changeSlide reads it to set the buttons, so it
    /// must be updated before changeSlide is called.
    /// </summary>
    private int slideNumber;
    /// <summary>
    /// The last slide next can reach. Only 1 to 20 have their own image and text, because getImage
    /// and getDetail stop at 20.
    /// </summary>
    public int slideNumberMAX;

    public GameObject GuideDialog; //main dialog

    public GameObject GuideDialogImage;
    public GameObject GuideDialogDesc;
    public GameObject GuideDialogNext;
    public GameObject GuideDialogPrev;

    public Sprite image1;
    public string detail1;
    public Sprite image2;
    public string detail2;
    public Sprite image3;
    public string detail3;
    public Sprite image4;
    public string detail4;
    public Sprite image5;
    public string detail5;
    public Sprite image6;
    public string detail6;
    public Sprite image7;
    public string detail7;
    public Sprite image8;
    public string detail8;
    public Sprite image9;
    public string detail9;
    public Sprite image10;
    public string detail10;
    public Sprite image11;
    public string detail11;
    public Sprite image12;
    public string detail12;
    public Sprite image13;
    public string detail13;
    public Sprite image14;
    public string detail14;
    public Sprite image15;
    public string detail15;
    public Sprite image16;
    public string detail16;
    public Sprite image17;
    public string detail17;
    public Sprite image18;
    public string detail18;
    public Sprite image19;
    public string detail19;
    public Sprite image20;
    public string detail20;

    // Use this for initialization
    void Start () {
        // Starts at 1, not 0, because the slide fields are numbered from 1 and changeSlide treats
        // 1 as the first page, where prev is hidden.
        slideNumber = 1;
        changeSlide(slideNumber); 

        showGuide();
    }
    // Update is called once per frame
    void Update () {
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
        if (slideNumber < slideNumberMAX)
        {
            // The compound assignment increments first and passes the new value, so from 3 the
            // index becomes 4 and slide 4 is shown.
            changeSlide(slideNumber += 1);
        }
    }

    public void prev()
    {
        if (slideNumber > 1)
        {
            // Works like next in reverse: from slide 2 the index becomes 1, and changeSlide then
            // hides the prev button.
            changeSlide(slideNumber -= 1);
        }
    }

    public void changeSlide(int numSlide)
    {
        // The buttons are chosen from the field slideNumber, while the content comes from
        // numSlide. Start, next and prev pass the field itself, so the two agree, but a call with
        // any other number changes only the content.
        if(slideNumber==1)
        {
            GuideDialogPrev.SetActive(false);
            GuideDialogNext.SetActive(true);
        }

        else if(slideNumber == slideNumberMAX)
        {
            GuideDialogPrev.SetActive(true);
            GuideDialogNext.SetActive(false);
        }

        else
        {
            GuideDialogPrev.SetActive(true);
            GuideDialogNext.SetActive(true);
        }

        // Both lookups use the same number, so the text and the picture come from the same slide.
        GuideDialogDesc.GetComponent<Text>().text = getDetail(numSlide);
        GuideDialogImage.GetComponent<Image>().sprite = getImage(numSlide);
    }

    public Sprite getImage(int number)
    {
        switch (number)
        {
            case 1:
                return image1;
            case 2:
                return image2;
            case 3:
                return image3;
            case 4:
                return image4;
            case 5:
                return image5;
            case 6:
                return image6;
            case 7:
                return image7;
            case 8:
                return image8;
            case 9:
                return image9;
            case 10:
                return image10;
            case 11:
                return image11;
            case 12:
                return image12;
            case 13:
                return image13;
            case 14:
                return image14;
            case 15:
                return image15;
            case 16:
                return image16;
            case 17:
                return image17;
            case 18:
                return image18;
            case 19:
                return image19;
            case 20:
                return image20;
            // Numbers outside 1 to 20 fall back to the first slide's image.
            default:
                return image1;
        }
    }

    public string getDetail(int number)
    {
        switch (number)
        {
            case 1:
                return detail1;
            case 2:
                return detail2;
            case 3:
                return detail3;
            case 4:
                return detail4;
            case 5:
                return detail5;
            case 6:
                return detail6;
            case 7:
                return detail7;
            case 8:
                return detail8;
            case 9:
                return detail9;
            case 10:
                return detail10;
            case 11:
                return detail11;
            case 12:
                return detail12;
            case 13:
                return detail13;
            case 14:
                return detail14;
            case 15:
                return detail15;
            case 16:
                return detail16;
            case 17:
                return detail17;
            case 18:
                return detail18;
            case 19:
                return detail19;
            case 20:
                return detail20;
            // Numbers out of range give empty text, while getImage falls back to image1, so such a
            // slide shows slide 1's picture with no text.
            default:
                return String.Empty;
        }
    }
}
