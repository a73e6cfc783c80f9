/*
 * Keeps game state alive across scenes: mode, level and coins, restored from PlayerPrefs with 20
 * coins granted on first run. It also starts analytics and the ad banner. Win and Fail reset the
 * time scale and fill the result text from Date. After one second they play the level's sound and
 * open the panel on UIController's gamePanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gameController : MonoBehaviour
{
    [SerializeField]
    public gameModel currentModel;

    public static gameController instance;
    public int coin, level;

    public GameObject levelPre;

    public bool isTest;
    public string advID;

    private void Awake()
    {
        currentModel = gameModel.play;
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        // An empty stored value means no earlier run, so the flag and the starting coins are
        // saved; otherwise the saved count is loaded.
        if (String.IsNullOrEmpty(PlayerPrefs.GetString(Date.ONEPLAY)))
        {
            PlayerPrefs.SetString(Date.ONEPLAY, "NO");
            coin = 20;
            PlayerPrefs.SetInt(Date.COIN, coin);
        }
        else
        {
            coin = PlayerPrefs.GetInt(Date.COIN);
        }
        currentModel = gameModel.menu;

        isTest = false;
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "TAP");
        Umeng.Analytics.SetLogEnabled(true);

        Polymer.PolyBaseApi.initPolyAdSDK(2);
        Polymer.PolyBaseApi.setManifestPackageName("com.example.app");
        Polymer.PolyBaseApi.showBannerAdAtBottom("BANNER");
    }

    public void Win()
    {
        currentModel = gameModel.menu;
        Debug.Log("win");
        // WaitForSeconds counts scaled time, so at a time scale of 0 the panel would never open.
        Time.timeScale = 1;
        UIController.instance.gm.txtWin.text = Date.WinText(level);
        // Level 19 is the last and unlocks nothing. For example, winning level 3 saves LEVEL4 as 1
        // and gives button 4 the sprite pic/levelopen/5.
        if (!isTest && level < 19)
        {
            PlayerPrefs.SetInt(Date.LEVEL + (level + 1).ToString(), 1);
            UIController.instance.choseLevel.btnLevel[instance.level + 1].GetComponent<Image>().sprite = Resources.Load<Sprite>("pic/levelopen/" + (level + 2).ToString());
        }
        // The sound method runs now, while the argument is built; waitDo only calls Play after the
        // delay.
        StartCoroutine(waitDo(UIController.instance.gm.win, audController.instance.PlaySucessAud(level)));
    }

    public void Fail()
    {
        currentModel = gameModel.fail;
        Time.timeScale = 1;
        Debug.Log("FAIL");
        UIController.instance.gm.txtFail.text = Date.FailText(level);
        UIController.instance.gm.txtFailPrompt.text = "给我提示";
        StartCoroutine(waitDo(UIController.instance.gm.fail, audController.instance.PlayFailAud(level)));
    }

    IEnumerator waitDo(GameObject openPanel, AudioSource aud)
    {
        yield return new WaitForSeconds(1f);
        aud.Play();
        openPanel.SetActive(true);
    }
}
