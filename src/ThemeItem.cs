/*
 * Shows or hides a theme button's lock image once at start, from a global unlock flag or a
 * per-index saved key. Each frame it disables the button while the menu popup or rate popup is
 * open. A click only plays a punch-scale effect.
 */
using UnityEngine;

public class ThemeItem : MonoBehaviour {

    public Themes myTheme;
    public int myItemIndex;
    public GameObject lockImage;
    public bool isPaid;

    public MainMenuPopup popup;
    public GameObject ratePopup;

    private MyButtonScript mybutton;


    // Use this for initialization
    void Start () {

        mybutton = GetComponent<MyButtonScript>();

        if (Game.isAllThemeUnlocked == 1)
        {
            lockImage.SetActive(false);
        }
        else
        {
            // A key that was never saved reads as 0, so a theme stays locked until its key is set
            // to 1.
            if (PlayerPrefs.GetInt("Is Theme Unlocked " + myItemIndex) == 1)
            {
                lockImage.SetActive(false);
            }
            else
            {
                lockImage.SetActive(true);
            }
        }
    }

    void Update()
    {
        if (popup.gameObject.activeSelf || ratePopup.activeSelf)
        {
            mybutton.isInteractable = false;
        }
        else
        {
            mybutton.isInteractable = true;
        }
    }

    void OnButtonClicked() {
        iTween.PunchScale(gameObject, new Vector3(0.2f, 0.2f, 0.2f), 1);

    }
}
