/*
 * Lists four other games. Each game button plays the click sound and opens, through
 * Application.OpenURL, one of two external web pages for that game, chosen by isTap. The close
 * button hides this panel and shows the main menu again.
 */
using Polymer;
using UnityEngine;
using UnityEngine.UI;

public class moreGamePanel : MonoBehaviour
{
    public Button  btnClose;
    public Button btnDM1, btnDM2, btnBY, btnTL;
    /// <summary>
    /// Picks which address of each pair every button opens: true selects the first address and
    /// false the second; it is never changed in this class.
    /// </summary>
    public bool isTap;
    void Awake()
    {
        btnClose.onClick.AddListener(CloseClick);
        btnDM1.onClick.AddListener(DM1Click);
        btnDM2.onClick.AddListener(DM2Click);
        btnBY.onClick.AddListener(BYClick);
        btnTL.onClick.AddListener(TLClick);
    }
    void DM1Click()
    {
        audController.audClick.Play();
        
        if (isTap)
        {
            Application.OpenURL("https://www.taptap.com/app/77058");
        }
        else
        { 
            Application.OpenURL("https://m.3839.com/a/96752.htm");
        }
    }
    void DM2Click()
    {
        audController.audClick.Play();
        if (isTap)
        {
            Application.OpenURL("https://www.taptap.com/app/135869");
        }
        else
        { 
            Application.OpenURL("https://m.3839.com/a/100113.htm");
        }
    }
    void BYClick()
    {
        audController.audClick.Play();
        if (isTap)
        {
            Application.OpenURL("https://www.taptap.com/app/138313");
        }
        else
        { 
            Application.OpenURL("https://m.3839.com/a/100921.htm");
        }
    }
    void TLClick()
    {
        audController.audClick.Play();
        if (isTap)
        {
            Application.OpenURL("https://www.taptap.com/app/143545");
        }
        else
        { 
            Application.OpenURL("https://m.3839.com/a/102885.htm");
        }
    }
    void CloseClick()
    {
        audController.audClick.Play();
        UIController.instance.moreGamePanel.SetActive(false);
        UIController.instance.menuPanel.SetActive(true);
    }
}
