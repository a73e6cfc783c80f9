/*
 * Drives the level-select screen. It labels each level button and gives it an open or closed
 * sprite from saved unlock flags, pages through five horizontal pages by swipe or arrow buttons,
 * and starts a level or offers a trial of a locked one. Clicks and swipes only change index, and
 * Update eases the page toward pagePos[index]. Starting a level passes the chosen number to
 * gameController and swaps to the game panel. A locked level needs a rewarded ad, and the reward
 * callback finishes the same start-up with isTest set.
 */
using Polymer;
using UnityEngine;
using UnityEngine.UI;

public class closeLevelPanel : MonoBehaviour
{
    public Button btnClose;
    public Button btnRight, btnLeft;
    public Text[] txtlevel;
    public Button[] btnLevel;
    public GameObject tryPlay;
    public Button btnTryClose, btnAdv;

    public GameObject page;
    /// <summary>
    /// Set on mouse press and cleared on release; the button handlers also clear it, so a pending
    /// press is dropped once a button has been clicked.
    /// </summary>
    private bool isClick;
    private Vector3 mousePos;
    /// <summary>
    /// Target position for each of the five pages, filled in Start; index selects the current one
    /// and stays within 0..4.
    /// </summary>
    public Vector3[] pagePos;
    public int index;
    void Awake()
    {
        isClick = false;
        index = 0;
        // Replaces any inspector-assigned array with five slots, matching the index limit of 4
        // used by swipes and arrows.
        pagePos = new Vector3[5];
        btnClose.onClick.AddListener(CloseClick);

        for (int i = 0; i < btnLevel.Length; i++)
        {
            // Copy of the loop counter, so each listener captures its own level number rather than
            // the final value of i.
            int temp = i;
            txtlevel[i].text = "关卡" + (i + 1);
            btnLevel[i].onClick.AddListener(() => LevelClick(temp));
            // Level 0 always shows the open sprite; other levels are open only when the saved flag
            // under Date.LEVEL plus their index equals 1. Sprite files are named by the 1-based
            // level number.
            if (i == 0)
            {
                btnLevel[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("pic/levelopen/" + (i + 1));
            }
            else
            if (PlayerPrefs.GetInt(Date.LEVEL + i) == 1)
            {
                btnLevel[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("pic/levelopen/" + (i + 1));
            }
            else
            {
                btnLevel[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("pic/levelclose/" + (i + 1));
            }
        }

        btnLeft.onClick.AddListener(LeftClick);
        btnRight.onClick.AddListener(RightClick);
        btnTryClose.onClick.AddListener(TryClose);
        btnAdv.onClick.AddListener(AdvClick);
        // gamePanel registers on the same event; this handler reacts only to the trial placement.
        UPSDK.UPRewardDidGivenCallback += AdvCall;
    }
    private void Start()
    {
        for (int i = 0; i < pagePos.Length; i++)
        {
            // Each page sits one page width further left than the last. The width is 530 units
            // scaled by Screen.height/960, so on a 1920-pixel-high screen page index 2 sits 2 ×
            // 1060 = 2120 units left of the start.
            pagePos[i] = page.transform.position - i * (Screen.height * 530f / 960f) * Vector3.right;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (UIController.instance.choseLevelPanel.activeSelf)
        {
            if (Application.platform == RuntimePlatform.Android)
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    UIController.instance.choseLevelPanel.SetActive(false);
                    UIController.instance.menuPanel.SetActive(true);
                }
            if (Input.GetMouseButtonDown(0))
            {
                isClick = true;
                mousePos = Input.mousePosition;
            }
            // A release counts as a swipe only if the pointer moved at least 200 pixels
            // horizontally. Moving right goes back one page and moving left goes forward one,
            // clamped to 0..4.
            if (Input.GetMouseButtonUp(0) && isClick)
            {
                isClick = false;
                if (Input.mousePosition.x - mousePos.x >= 200)
                {
                    if (index > 0)
                    {
                        index--;
                    }
                }
                else
                if (mousePos.x - Input.mousePosition.x >= 200)
                {
                    if (index < 4)
                    {
                        index++;
                    }
                }
            }
            else
            {
                // On every frame except a release frame, moves a fraction (3 × deltaTime) of the
                // remaining distance toward the target page, which gives an easing slide.
                page.transform.position = Vector3.Lerp(page.transform.position, pagePos[index], Time.deltaTime * 3);
            }
        }
    }
    void CloseClick()
    {
        audController.audClick.Play();
        UIController.instance.choseLevelPanel.SetActive(false);
        UIController.instance.menuPanel.SetActive(true);
    }
    void RightClick()
    {
        audController.audClick.Play();
        isClick = false;
        if (index < 4)
        {

            // Jumps the page one width left at once; the easing in Update then only corrects any
            // leftover offset toward pagePos[index].
            page.transform.position += Vector3.left * (530f * Screen.height / 960f);
            Debug.Log(Vector3.left * (720f * Screen.width / 960f));
            Debug.Log(Screen.width);
            index++;

        }
    }
    void LeftClick()
    {
        audController.audClick.Play();
        isClick = false;
        if (index > 0)
        {
            page.transform.position -= Vector3.left * (530f * Screen.height / 960f);
            Debug.Log(page.transform.position);
            index--;
        }
    }
    public void LevelClick(int i)
    {
        audController.audClick.Play();
        isClick = false;
        // The level number and the hint reset are set before the lock check, so AdvCall can start
        // this same level after a trial ad.
        gameController.instance.level = i;
        UIController.instance.gm.Reset();

        // A level other than 0 whose saved flag is not 1 opens the trial offer instead of
        // starting.
        if (PlayerPrefs.GetInt(Date.LEVEL + i) != 1 && i != 0)
        {
            tryPlay.SetActive(true);
        }
        else
        {
            // A new level prefab is created only when the level container is empty, so an already
            // loaded level object is kept.
            if (UIController.instance.level.transform.childCount == 0)
            {
                gameController.instance.levelPre = Instantiate(Resources.Load<GameObject>("levelPre/level" + (gameController.instance.level + 1)), UIController.instance.level.transform);
            }

            UIController.instance.gamePanel.SetActive(true);
            UIController.instance.choseLevelPanel.SetActive(false);
            gameController.instance.currentModel = gameModel.play;

            UIController.instance.gm.txtLevel.text = "关卡 " + (i + 1);
            UIController.instance.gm.btnPassLevel.gameObject.SetActive(true);
        }
    }
    void AdvClick()
    {
        isClick = false;
        // Background music is paused while the ad plays and resumed in AdvCall.
        if (PolyBaseApi.isRewardReady())
        {
            audController.instance.audBG.Pause();
            PolyBaseApi.showRewardAd("AD_TRY");
        }
        else
        {
            UIController.instance.NoAdvPanel.SetActive(true);
        }
    }
    void AdvCall(string placeId,string reward)
    {
        // Only the trial placement is handled here. It opens the level stored by LevelClick with
        // isTest set, which NextLevelClick later uses to send the player back to the chooser.
        if (placeId == "AD_TRY")
        {
            audController.instance.audBG.UnPause();
            UIController.instance.gm.btnPassLevel.gameObject.SetActive(false);
            UIController.instance.gm.txtLevel.text = "关卡 " + (gameController.instance.level + 1);
            gameController.instance.isTest = true;
            tryPlay.SetActive(false);
            UIController.instance.choseLevelPanel.SetActive(false);
            UIController.instance.gamePanel.SetActive(true);

            if (UIController.instance.level.transform.childCount == 0)
            {
                gameController.instance.levelPre = Instantiate(Resources.Load<GameObject>("levelPre/Level" + (gameController.instance.level + 1)), UIController.instance.level.transform);
            }
            gameController.instance.currentModel = gameModel.play;
        }
    }
    void TryClose()
    {
        audController.audClick.Play();
        tryPlay.SetActive(false);
    }
}
