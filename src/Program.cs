/*
 * Builds the game's scene and its level prefab assets in code, then runs the console player on
 * standard input. BuildScene registers placeholder sprites and level prefabs as resources and
 * creates the controller and UI objects. Wire and Obj then fill those objects' public fields by
 * reflection. Before the first frame, BuildScene hides the panels and popups listed at its end,
 * which leaves the menu showing. BuildScene has to run before Player.Run, because the first
 * frame's Awake calls read the fields that Wire sets.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds what the game's scene and prefab files hold, with blank placeholder art, and
/// hands the phone to the player. Names in the scene are those of the fields they fill.
/// </summary>
public static class Program
{
    static void Main()
    {
        BuildScene();
        Player.Run(Console.In);
    }

    public static void BuildScene()
    {
        // This registers 42 sprites: an open and a close picture for each level from 1 to 20, plus
        // two for level 15. For example, i = 3 gives "pic/levelopen/3" and "pic/levelclose/3".
        foreach (var path in Enumerable.Range(1, 20).SelectMany(i => new[] { "pic/levelopen/" + i, "pic/levelclose/" + i }).Concat(new[] { "pic/level15/1", "pic/level15/2" }))
            Resources.Add(path, new Sprite { name = path });
        for (int i = 1; i <= 20; i++)
            Resources.Add("levelPre/Level" + i, new GameObject("Level" + i));
        Resources.Load<GameObject>("levelPre/Level2").AddComponent<level2>().time = 20;
        levelPrefabs.Add();

        new GameObject("gameController").AddComponent<gameController>();
        var aud = new GameObject("audController").AddComponent<audController>();
        Wire(aud, aud.gameObject, "audBG audButton audSucess audFail");

        var canvas = new GameObject("Canvas");
        // On the 1080x1920 screen this puts the canvas at (540, 960). Every position below is an
        // offset from that point, because a child's position adds its parent's.
        canvas.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        var ui = canvas.AddComponent<UIController>();
        var gm = canvas.AddComponent<gamePanel>();
        var chose = canvas.AddComponent<closeLevelPanel>();
        // These panel fields are GameObjects, so Wire assigns the bare child objects themselves.
        Wire(ui, canvas, "menuPanel choseLevelPanel gamePanel protectPanel moreGamePanel NoAdvPanel");
        Wire(ui.menuPanel.AddComponent<menuPanel>(), ui.menuPanel, "btnPlay btnMoreGame btnProtect");
        Wire(ui.protectPanel.AddComponent<protectPanel>(), ui.protectPanel, "btnClose");
        var more = ui.moreGamePanel.AddComponent<moreGamePanel>();
        more.isTap = true;
        Wire(more, ui.moreGamePanel, "btnClose btnDM1 btnDM2 btnBY btnTL");
        ui.NoAdvPanel.AddComponent<noAdv>();

        Wire(chose, ui.choseLevelPanel, "page btnLeft btnRight btnClose tryPlay");
        // This has to come after the line above, because tryPlay is only created there.
        Wire(chose, chose.tryPlay, "btnAdv btnTryClose");
        chose.btnLevel = new Button[20];
        chose.txtlevel = new Text[20];
        for (int i = 0; i < 20; i++)
        {
            // Four buttons a page; a page is as wide as closeLevelPanel's step.
            var button = Obj("btnLevel" + (i + 1), chose.page, i / 4 * 1060 + i % 4 * 200 - 300);
            button.AddComponent<Image>();
            chose.btnLevel[i] = button.AddComponent<Button>();
            chose.txtlevel[i] = Obj("txtlevel", button).AddComponent<Text>();
        }

        ui.level = Obj("level", ui.gamePanel);
        Wire(gm, ui.gamePanel, "txtLevel txtCoin btnAddCoin btnPassLevel btnPrompt btnPause pauseObj promptObj passLevelObj noPromptObj noPassLevelObj win fail");
        Wire(gm, gm.pauseObj, "btnPauseClose btnPauseRestart btnPauseChoseLevel");
        Wire(gm, gm.promptObj, "btnPromptClose promptCostCoin prompt");
        Wire(gm, gm.promptCostCoin, "btnPromptCost");
        Wire(gm, gm.prompt, "txtPrompt btnPromptContinue");
        Wire(gm, gm.passLevelObj, "btnPassLevelClose btnPassLevelCost");
        Wire(gm, gm.noPromptObj, "btnNoPromptClose btnNoPromptAdv");
        Wire(gm, gm.noPassLevelObj, "btnNoPassLevelClose btnNoPassLevelAdv");
        Wire(gm, gm.win, "txtWin btnWinNextLevel btnWinRestart");
        Wire(gm, gm.fail, "txtFail btnFailPrompt btnFailRestart btnFailChoseLevel");
        // btnFailPrompt is a Button component, so its text goes under that button's object.
        Wire(gm, gm.btnFailPrompt.gameObject, "txtFailPrompt");
        // Every object that Wire creates starts active, so hiding has to wait until all wiring is
        // done. Player.Awake only visits active objects, so these get no Awake until something
        // shows them.
        foreach (var hidden in new[] { ui.choseLevelPanel, ui.gamePanel, ui.protectPanel, ui.moreGamePanel, ui.NoAdvPanel, chose.tryPlay, gm.pauseObj, gm.promptObj, gm.prompt, gm.passLevelObj, gm.noPromptObj, gm.noPassLevelObj, gm.win, gm.fail })
            hidden.SetActive(false);
    }

    /// <summary>
    /// Makes a child of parent for each name and sets the owner's field of that name to it, or to a
    /// component of the field's type on it (a Button with its Image).
    /// </summary>
    internal static void Wire(Component owner, GameObject parent, string names)
    {
        // If a name is empty or has no public field of that name, GetField returns null, and
        // reading FieldType then throws.
        foreach (var name in names.Split(' '))
        {
            var field = owner.GetType().GetField(name);
            var obj = Obj(name, parent);
            if (field.FieldType == typeof(Button)) obj.AddComponent<Image>();
            // For example, a Text field gets a new Text component on the child.
            field.SetValue(owner, field.FieldType == typeof(GameObject) ? obj : obj.AddComponent(field.FieldType));
        }
    }

    internal static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        var obj = new GameObject(name);
        // Setting the parent takes the new object out of the scene's roots, where its constructor
        // put it, and adds it to the parent's children.
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }
}
