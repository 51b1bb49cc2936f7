/*
 * A pay table panel that slides to the local origin when enabled and back to its Awake position
 * when closed. Next and previous buttons page through three info pages. counter holds the visible
 * page index, from 0 to 2, and the buttons follow it: Previous hides on page 0 and Next hides on
 * page 2. Closing also re-enables the gameplay tutorial if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayTablePopupScript : MonoBehaviour
{

    public static PayTablePopupScript instance;
    public GameObject[] payTableInfo;
    public GameObject NextUiButtonGo;
    public GameObject PreviousUiButtonGo;
    private int counter;
    private Vector3 pos;
    void Awake()
    {
        instance = this;
        iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
        // Saved before any tween so that closing can slide the panel back to where it started.
        pos = transform.localPosition;

    }
    void OnEnable()
    {
        instance = this;
        iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 1f, "islocal", true));
        PreviousUiButtonGo.SetActive(false);
        NextUiButtonGo.SetActive(true);

		payTableInfo[0].gameObject.SetActive (true);
		payTableInfo[1].gameObject.SetActive (false);
		payTableInfo[2].gameObject.SetActive (false);
        counter = 0;
    }
    void OnDisable()
    {
        instance = null;
    }
   
    
    public void CloseButtonClicked()
    {
        if (TutorialScriptGamePlay.instance)
        {
            TutorialScriptGamePlay.instance.EnableTutorail();
        }
        SoundFxManager.instance.buttonTapSound.Play();
        instance = null;

        iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;

        iTween.MoveTo(this.gameObject, iTween.Hash("position", pos, "time", 1f, "islocal", true));

        // Deactivation waits 1.1 s, just past the 1 s slide, so the panel is disabled only after
        // the move finishes.
        Invoke("afterButtonClicked", 1.1f);
    }
    void afterButtonClicked()
    {
        gameObject.SetActive(false);
    }

    public void NextButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        // From page 1, counter becomes 2 and the check below then hides Next.
        if (counter < 2)
        {

            payTableInfo[counter].SetActive(false);
            counter++;
            payTableInfo[counter].SetActive(true);
            PreviousUiButtonGo.SetActive(true);
        }
        if (counter == 2)
        {

            NextUiButtonGo.SetActive(false);
        }
    }
    public void PreviousButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        if (counter > 0)
        {

            payTableInfo[counter].SetActive(false);
            counter--;
            payTableInfo[counter].SetActive(true);
            NextUiButtonGo.SetActive(true);
        }
        if (counter == 0)
        {

            PreviousUiButtonGo.SetActive(false);
        }
    }
}
