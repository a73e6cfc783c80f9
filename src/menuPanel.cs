/*
 * Main menu: each of the three buttons plays the click sound, hides this panel and shows one
 * target panel through UIController, either the level chooser, the more-games list or the protect
 * panel. The close buttons of those panels lead back here.
 */
using UnityEngine;
using UnityEngine.UI;
using Polymer;

public class menuPanel : MonoBehaviour
{
    public Button btnPlay, btnMoreGame, btnProtect;

    void Awake()
    {
        btnPlay.onClick.AddListener(PlayClick);
        btnMoreGame.onClick.AddListener(MoreGameClick);
        btnProtect.onClick.AddListener(ProtectClick);
        
    }
    void PlayClick()
    {
        audController.audClick.Play();
        UIController.instance.menuPanel.SetActive(false);
        UIController.instance.choseLevelPanel.SetActive(true);
    }
    void MoreGameClick()
    {
        audController.audClick.Play();
        UIController.instance.menuPanel.SetActive(false);
        UIController.instance.moreGamePanel.SetActive(true);
    }
    void ProtectClick()
    {
        audController.audClick.Play();
        UIController.instance.menuPanel.SetActive(false);
        UIController.instance.protectPanel.SetActive(true);
    }
}
