/*
 * Runs the in-game HUD and its pop-ups: pause, hints, paid level skips, win and fail screens, and
 * coin top-ups from rewarded ads. Pop-ups that pause play set Time.timeScale to 0, and the close,
 * restart and level-select paths set it back to 1. Coins live on gameController and are saved to
 * PlayerPrefs under Date.COIN after every change. Each ad request stores its purpose in
 * gameController.advID before the ad is shown, and AdvCall reads it when the reward arrives.
 */
using Polymer;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gamePanel : MonoBehaviour
{
    public Button btnAddCoin, btnPassLevel, btnPrompt, btnPause, btnPauseClose, btnPauseChoseLevel, btnPauseRestart, btnPromptClose, btnPromptCost, btnPromptContinue, btnPassLevelClose, btnPassLevelCost, btnNoPromptClose, btnNoPromptAdv, btnNoPassLevelClose, btnNoPassLevelAdv, btnWinRestart, btnWinNextLevel, btnFailPrompt, btnFailRestart, btnFailChoseLevel;
    public Text txtCoin, txtLevel, txtPrompt, txtWin, txtFail, txtFailPrompt;
    public GameObject pauseObj, promptObj, promptCostCoin, prompt, passLevelObj, noPromptObj, noPassLevelObj, win, fail;
    public bool isM;
    void Awake()
    {
        isM = false;
        // The shared close, level-select and restart handlers take the pop-up to hide, so one
        // method serves the pause, win and fail screens.
        btnPauseClose.onClick.AddListener(() => ObjCloseClick(pauseObj));
        btnPauseChoseLevel.onClick.AddListener(() => ChoseLevelClick(pauseObj));
        btnPause.onClick.AddListener(() => PauseClick(pauseObj));
        btnPauseRestart.onClick.AddListener(() => RestartClick(pauseObj));

        btnPrompt.onClick.AddListener(PromptClick);

        btnPromptClose.onClick.AddListener(() => ObjCloseClick(promptObj));
        btnPromptCost.onClick.AddListener(PromptCost);

        btnPromptContinue.onClick.AddListener(PromptContinueClick);

        btnNoPromptClose.onClick.AddListener(() => ObjCloseClick(noPromptObj));
        btnNoPromptAdv.onClick.AddListener(NoPromptAdv);

        btnPassLevelClose.onClick.AddListener(() => ObjCloseClick(passLevelObj));
        btnPassLevelCost.onClick.AddListener(PassLevelCostClick);

        btnNoPassLevelClose.onClick.AddListener(() => ObjCloseClick(noPassLevelObj));
        btnNoPassLevelAdv.onClick.AddListener(PassLevelAdvClick);

        btnWinNextLevel.onClick.AddListener(NextLevelClick);
        btnWinRestart.onClick.AddListener(() => RestartClick(win));

        btnFailChoseLevel.onClick.AddListener(() => ChoseLevelClick(fail));
        btnFailPrompt.onClick.AddListener(PromptFailClick);
        btnFailRestart.onClick.AddListener(() => RestartClick(fail));

        btnPassLevel.onClick.AddListener(PassLevelClick);
        btnAddCoin.onClick.AddListener(CoinAddClick);
        UPSDK.UPRewardDidGivenCallback += AdvCall;
    }

    // Update is called once per frame
    void Update()
    {
        if (UIController.instance.gamePanel.activeSelf)
        {
            // Refreshes the coin label every frame, so changes from ads or purchases show without
            // a separate update call.
            txtCoin.text = gameController.instance.coin.ToString();

            if (Application.platform == RuntimePlatform.Android)
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    PauseClick(pauseObj);
                }
            // While a level is in play, the win and fail screens are forced hidden, for example
            // right after a restart.
            if ((gameController.instance.currentModel == gameModel.play))
            {
                win.SetActive(false);
                fail.SetActive(false);
            }
            // Swaps the not-enough-coins skip dialog for the paying one as soon as coins reach 15,
            // for example 5 coins plus a 10-coin ad reward.
            if (noPassLevelObj.activeSelf && gameController.instance.coin >= 15)
            {
                noPassLevelObj.SetActive(false);
                passLevelObj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Registered alongside the handler in closeLevelPanel, so every granted reward reaches both.
    /// This one ignores placeId and branches on advID: a hint reward reveals the hint text for
    /// free, as PromptCost does after payment, and a coin reward adds 10 coins and saves them.
    /// </summary>
    void AdvCall(string placeId, string reward)
    {
        if (gameController.instance.advID == "prompt")
        {
            audController.instance.audBG.UnPause();
            noPromptObj.SetActive(false);
            promptObj.SetActive(true);

            prompt.SetActive(true);
            promptCostCoin.SetActive(false);

            txtPrompt.text = Date.PromptText(gameController.instance.level);
        }
        if (gameController.instance.advID == "coin")
        {
            audController.instance.audBG.UnPause();
            gameController.instance.coin += 10;
            PlayerPrefs.SetInt(Date.COIN, gameController.instance.coin);
        }
    }
    public void CoinAddClick()
    {
        audController.audClick.Play();

            if (PolyBaseApi.isRewardReady())
            {
                // advID must be set before the ad is shown, because the reward callback reads it
                // to decide what to grant.
                gameController.instance.advID = "coin";
                audController.instance.audBG.Pause();
                PolyBaseApi.showRewardAd("REWARD_VIDEO");
            }
            else
            {
                UIController.instance.NoAdvPanel.SetActive(true);
            }
        
    }
    void PassLevelAdvClick()
    {
        audController.audClick.Play();

            if (PolyBaseApi.isRewardReady())
            {
                // Grants coins through the same "coin" reward path; the check in Update then opens
                // the paying skip dialog once coins reach 15.
                gameController.instance.advID = "coin";
                audController.instance.audBG.Pause();

                PolyBaseApi.showRewardAd("REWARD_VIDEO");
            }
            else
            {
                UIController.instance.NoAdvPanel.SetActive(true);
            }
        
    }
    void PassLevelCostClick()
    {
        audController.audClick.Play();
        // A skip costs 15 coins; with fewer coins the click does nothing.
        if (gameController.instance.coin >= 15)
        {
            gameController.instance.coin -= 15;
            PlayerPrefs.SetInt(Date.COIN, gameController.instance.coin);
            gameController.instance.Win();
            Time.timeScale = 1;
            passLevelObj.SetActive(false);
        }
    }
    void PassLevelClick()
    {
        audController.audClick.Play();

            // Freezes play while either skip dialog is open; closing the dialog or buying the skip
            // sets timeScale back to 1.
            Time.timeScale = 0;
            if (gameController.instance.coin < 15)
            {
                noPassLevelObj.SetActive(true);
            }
            else
            {
                passLevelObj.SetActive(true);
            }
        
    }
    void NoPromptAdv()
    {

        if (PolyBaseApi.isRewardReady())
        {
            gameController.instance.advID = "prompt";
            audController.instance.audBG.Pause();
            PolyBaseApi.showRewardAd("REWARD_VIDEO");
        }
        else
        {
            UIController.instance.NoAdvPanel.SetActive(true);
        }
    }
    void NextLevelClick()
    {
        audController.audClick.Play();
        win.SetActive(false);
        Destroy(gameController.instance.levelPre);
        // A trial run or the last level (index 19, shown as level 20) returns to the chooser
        // instead of loading the next prefab. isTest is cleared so later plays are normal.
        if (gameController.instance.isTest || gameController.instance.level == 19)
        {
            ChoseLevelClick(win);
            gameController.instance.isTest = false;
            
        }
        else
        {
            gameController.instance.level++;
            // Reset hides the hint bought for the previous level, so the next level's hint must be
            // paid for again.
            Reset();
            gameController.instance.levelPre = Instantiate(Resources.Load<GameObject>("levelPre/Level" + (gameController.instance.level + 1)), UIController.instance.level.transform);
            gameController.instance.currentModel = gameModel.play;
            UIController.instance.gm.txtLevel.text = "关卡 " + (gameController.instance.level + 1);
        }
    }
    void PromptFailClick()
    {
        audController.audClick.Play();

        // An active prompt means this level's hint is already unlocked, so it is shown directly;
        // otherwise a rewarded ad unlocks it.
        if (!prompt.activeSelf)
        {
            if (PolyBaseApi.isRewardReady())
            {
                gameController.instance.advID = "prompt";

                PolyBaseApi.showRewardAd("REWARD_VIDEO");
            }
            else
            {
                UIController.instance.NoAdvPanel.SetActive(true);
            }
        }

        else
        {
            promptObj.SetActive(true);
        }
    }
    void PromptClick()
    {
        audController.audClick.Play();
        // Play stays frozen while any of these pop-ups is open.
        Time.timeScale = 0;
        if (!prompt.activeSelf)
        {
            // A paid hint needs 10 coins; with fewer, the no-hint dialog offering an ad opens
            // instead.
            if (gameController.instance.coin >= 10)
            {
                promptObj.SetActive(true);
            }
            else
            {
                noPromptObj.SetActive(true);
            }
        }

        else
        {
            promptObj.SetActive(true);
        }
    }
    void PromptCost()
    {
        audController.audClick.Play();
        // Deducts 10 coins and saves them, then shows the current level's hint text and hides the
        // cost section. Hiding it also marks the hint as bought for PromptClick.
        gameController.instance.coin -= 10;
        PlayerPrefs.SetInt(Date.COIN, gameController.instance.coin);
        prompt.SetActive(true);
        promptCostCoin.SetActive(false);
        txtPrompt.text = Date.PromptText(gameController.instance.level);
    }
    void PauseClick(GameObject obj)
    {
        audController.audClick.Play();
        // Level index 1 pauses through its own level2 component flag instead of timeScale and does
        // not open the pause pop-up.
        if (gameController.instance.level == 1)
        {
            gameController.instance.levelPre.GetComponent<level2>().isPause = true;
        }
        else
        {
            Time.timeScale = 0;
            obj.SetActive(true);
        }
    }
    void ObjCloseClick(GameObject panel)
    {
        audController.audClick.Play();
        Time.timeScale = 1;
        panel.SetActive(false);
    }
    void PromptContinueClick()
    {
        Time.timeScale = 1;
        audController.audClick.Play();
        promptObj.SetActive(false);
        // After a failure, continuing from the hint rebuilds the level so the player retries with
        // the hint visible.
        if (gameController.instance.currentModel == gameModel.fail)
        {
            StartCoroutine(DoWait());
        }
    }
    /// <summary>
    /// Destroy only takes effect at the end of the frame, so the coroutine yields once before it
    /// hides the fail screen and creates a fresh copy of the level prefab.
    /// </summary>
    IEnumerator DoWait()
    {
        Destroy(gameController.instance.levelPre);
        yield return 0.1f;
        fail.gameObject.SetActive(false);
        gameController.instance.currentModel = gameModel.play;
        gameController.instance.levelPre = Instantiate(Resources.Load<GameObject>("levelPre/Level" + (gameController.instance.level + 1)), UIController.instance.level.transform);
        Date.PromptText(gameController.instance.level);
    }
    void ChoseLevelClick(GameObject obj)
    {
        audController.audClick.Play();
        Time.timeScale = 1;
        obj.SetActive(false);
        // Removes the running level and returns to the chooser; Reset makes the hint unpaid again
        // for the next level.
        Destroy(gameController.instance.levelPre);
        UIController.instance.choseLevelPanel.SetActive(true);
        UIController.instance.gamePanel.SetActive(false);
        Reset();
        gameController.instance.currentModel = gameModel.menu;
    }
    void RestartClick(GameObject obj)
    {
        audController.audClick.Play();
        Time.timeScale = 1;
        obj.SetActive(false);
        Destroy(gameController.instance.levelPre);
        gameController.instance.currentModel = gameModel.play;
        gameController.instance.levelPre = Instantiate(Resources.Load<GameObject>("levelPre/Level" + (gameController.instance.level + 1)), UIController.instance.level.transform);
        // Restarting keeps a bought hint, because prompt stays active and Reset is not called.
        if (prompt.activeSelf)
        {
            Date.PromptText(gameController.instance.level);
        }
    }
    /// <summary>
    /// Returns the hint pop-up to its unpaid state; closeLevelPanel calls it before each level
    /// start.
    /// </summary>
    public void Reset()
    {
        prompt.SetActive(false);
        promptCostCoin.SetActive(true);
    }
}
