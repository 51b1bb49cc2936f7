/*
 * Shows an ad popup: SetPopup(true, popup) puts the popup's texture on AdButton and activates the
 * panel, and OpacImage follows the panel's enabled state. Clicking the ad hides the panel, reports
 * the click and opens ClickUrl.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdPopup : MonoBehaviour
{

    private PopupClass currPopup;

    public Button AdButton;
    public Button CloseButton;
    public GameObject OpacImage;
    public static AdPopup Ins;

    void Start()
    {
        // Ins is assigned only when Start runs, which needs the object to be active at least once.
        Ins = this;
        gameObject.SetActive(false);
    }
    void OnEnable()
    {
        OpacImage.SetActive(true);
    }
    void OnDisable()
    {
        OpacImage.SetActive(false);
    }
    public void SetPopup(bool _flag, PopupClass _popup = null)
    {
        if (_flag) //Open
        {
            // Without a texture nothing changes, and currPopup keeps the last popup that was
            // shown.
            if (_popup.AdTexture != null)
            { 
                print("------AD POPUP OPENED: " + _popup.popupType.ToString());
                currPopup = _popup;
                AdButton.GetComponent<RawImage>().texture = _popup.AdTexture;
                AdButton.gameObject.SetActive(true);
                gameObject.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void AdButton_OnClick()
    {
        gameObject.SetActive(false);
        AppsFlyerHandler.ClickOnPupupAd( currPopup.popupType.ToString().ToLower() + " ad clicked");

        Application.OpenURL(currPopup.ClickUrl);
    }

    public void CloseButton_OnClick()
    {
        gameObject.SetActive(false);
    }
}
