/*
 * Holds a single close button that plays the click sound, hides this panel and returns to the main
 * menu.
 */
using Polymer;
using UnityEngine;
using UnityEngine.UI;

public class protectPanel : MonoBehaviour
{
    public Button  btnClose;
    void Awake()
    {
        btnClose.onClick.AddListener(CloseClick);
    }
    void CloseClick()
    {
        audController.audClick.Play();
        UIController.instance.protectPanel.SetActive(false);
        UIController.instance.menuPanel.SetActive(true);
    }
}
