/*
 * Keeps one UI controller alive across scene loads and maps the Android back key onto the panels:
 * it quits from the main menu and returns to the menu from the protect or more-games panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public static UIController instance;
    public GameObject gamePanel, menuPanel, protectPanel, moreGamePanel,choseLevelPanel,NoAdvPanel;

    public GameObject level;
    [HideInInspector]
    public gamePanel gm;
    [HideInInspector]
    public closeLevelPanel choseLevel;
    private void Awake()
    {
        // The first instance survives scene loads and a later copy is destroyed, but Destroy takes
        // effect at the end of the frame, so the lookups below still run on the copy.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        gm = GetComponent<gamePanel>();
        choseLevel = GetComponent<closeLevelPanel>();
    }
    public void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // The panels are checked in this order, so only the first active one reacts. Back
                // pressed on any other panel does nothing.
                if (menuPanel.activeSelf)
                {
                    Application.Quit();
                }
                else if (protectPanel.activeSelf)
                {
                    protectPanel.SetActive(false);
                    menuPanel.SetActive(true);
                }
                else if (moreGamePanel.activeSelf)
                {
                    moreGamePanel.SetActive(false);
                    menuPanel.SetActive(true);
                }
            }

        }

    }
}
