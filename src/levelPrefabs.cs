using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefabs of levels 13 to 19 as their prefab files would hold them, with blank placeholder art.
/// Positions are pixels from the centre of the screen, where the level container stands.
/// </summary>
public static class levelPrefabs
{
    public static void Add()
    {
        Tiles(13, false);
        Tiles(14, true);

        var root = Prefab(15);
        root.AddComponent<Button>();
        var level15 = root.AddComponent<level15>();
        Program.Wire(level15, root, "imgRed imgGreen imgWM txtProgram");
        level15.imgWM.sprite = Resources.Load<Sprite>("pic/level15/1");
        level15.speed = 4;

        root = Prefab(16);
        var level16 = root.AddComponent<level16>();
        Program.Wire(level16, root, "imgPlayer");
        level16.imgP = Frames("level16");
        level16.speed = 0.1f;
        var rope = Box("rope", root, -300, -400, "tri").AddComponent<level16_moved>();
        rope.level = level16;
        Program.Wire(rope, root, "imgRope");
        rope.imgRope.SetActive(false);
        Box("target", root, 300, 400, "Untagged").AddComponent<level16_tri>().level = level16;

        root = Prefab(17);
        var level17 = root.AddComponent<level17>();
        Program.Wire(level17, root, "imgRope cam imgLine");
        level17.imgRope.SetActive(false);
        Program.Wire(level17.cam.gameObject.AddComponent<level17_Cam>(), root, "can");
        foreach (var isOne in new[] { true, false })
        {
            var end = Program.Obj(isOne ? "end1" : "end2", root, isOne ? -300 : 300).AddComponent<level17_tri>();
            end.level = level17;
            end.isOne = isOne;
        }

        root = Prefab(18);
        var level18 = root.AddComponent<level18>();
        var arrow = Program.Obj("arrow", root, 0, -200).AddComponent<level18_Arrow>();
        arrow.level = level18;
        Program.Wire(arrow, arrow.gameObject, "imgSkin");
        var play = Program.Obj("play", root);
        play.AddComponent<Image>().enabled = false;
        var animation = play.AddComponent<level18_Play>();
        animation.level = level18;
        animation.sprite = Frames("level18");
        animation.speed = 0.1f;

        root = Prefab(19);
        var level19 = root.AddComponent<level19>();
        // The car starts at the centre; the finish line is at a local x of 687 on this screen.
        Program.Wire(level19, root, "imgCar");
        for (int i = 0; i < 2; i++)
            Box("item" + (i + 1), root, i * 300 - 300, -400, "tri").AddComponent<level19_move>().level = level19;
        Box("target", root, 300, 400, "Untagged").AddComponent<level19_tri>().level = level19;
    }

    /// <summary>
    /// Four tiles in a 2x2 grid of slots, 300 px apart; tile i belongs in slot i and starts in slot
    /// start[i], two swaps from solved.
    /// </summary>
    static void Tiles(int number, bool isLevel14)
    {
        int[] start = { 1, 2, 0, 3 };
        var level = Prefab(number).AddComponent<level13>();
        level.isLevel14 = isLevel14;
        level.imgs = new level13_moved[start.Length];
        for (int i = 0; i < start.Length; i++)
        {
            var tile = Box("tile" + (i + 1), level.gameObject, start[i] % 2 * 300 - 150, 150 - start[i] / 2 * 300, "tri");
            tile.AddComponent<Image>();
            level.imgs[i] = tile.AddComponent<level13_moved>();
            level.imgs[i].index = i;
            level.imgs[i].changeIndex = start[i];
            level.imgs[i].level = level;
        }
    }

    static GameObject Prefab(int number)
    {
        var root = new GameObject("Level" + number);
        Resources.Add("levelPre/Level" + number, root);
        return root;
    }

    /// <summary>An object with a 200 px square Collider2D.</summary>
    static GameObject Box(string name, GameObject parent, float x, float y, string tag)
    {
        var obj = Program.Obj(name, parent, x, y);
        obj.tag = tag;
        var box = obj.AddComponent<Collider2D>();
        box.width = box.height = 200;
        return obj;
    }

    static Sprite[] Frames(string name)
    {
        return new[] { new Sprite { name = name + "/1" }, new Sprite { name = name + "/2" }, new Sprite { name = name + "/3" } };
    }
}
