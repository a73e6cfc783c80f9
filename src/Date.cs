/*
 * Holds the PlayerPrefs key names and maps a level index to its on-screen text: PromptText gives
 * the hint, WinText the win-panel line and FailText the fail-panel line. gameController uses these
 * keys for coins, first-run detection and unlocked levels, and passes its current level into
 * WinText and FailText. Each lookup starts from an empty string, so a level with no case gets
 * empty text rather than an error.
 */
using UnityEngine;

public class Date
{
    /// <summary>
    /// Key for the saved coin count, read and written as an int.
    /// </summary>
    public static string COIN = "COIN";
    /// <summary>
    /// This is a prefix, not a full key: a level's unlocked flag is stored under this text plus the
    /// level number, so winning level 3 writes LEVEL4.
    /// </summary>
    public static string LEVEL = "LEVEL";
    /// <summary>
    /// Key whose stored value marks an earlier run; an empty value triggers the first-run coin
    /// grant.
    /// </summary>
    public static string ONEPLAY = "ONEPLAY";

    /// <summary>
    /// Hints exist for levels 0 through 19; any other index returns an empty string.
    /// </summary>
    public static string PromptText(int level)
    {
        string str = string.Empty;
        switch (level)
        {
            case 0:
                str = "第一排的第2张和第4张，第二排的第1张";
                break;
            case 1:
                str = "暂停游戏可以暂停时间";
                break;
            case 2:
                str = "看下包里有没受管制物品";
                break;
            case 3:
                str = "找到对应车厢";
                break;
            case 4:
                str = "快告诉马大哥前方不安全";
                break;
            case 5:
                str = "贴对联";
                break;
            case 6:
                str = "清理下房间里的垃圾吧";
                break;
            case 7:
                str = "福到了，福倒了";
                break;
            case 8:
                str = "我觉得可以叫“年年有鱼”";
                break;
            case 9:
                str = "想办法点燃火柴";
                break;
            case 10:
                str = "桌上三个都不是，看下其他地方有没饺子？";
                break;
            case 11:
                str = "怎么没人拉开幕布呢？";
                break;
            case 12:
                str = "帮无名整理下思路吧";
                break;
            case 13:
                str = "你获得了无限次移动机会";
                // Showing this hint also clears isLevel14 on the current level object, so this
                // case needs gameController.instance.levelPre to be set and to carry a level13
                // component.
                gameController.instance.levelPre.GetComponent<level13>().isLevel14 = false;
                break;
            case 14:
                str = "在力度控制区的指示位置时点击屏幕进行砍树。";
                break;
            case 15:
                str = "那地上好像有根绳子";
                break;
            case 16:
                str = "把绳子的两头捆起来吧";
                break;
            case 17:
                str = "雕像上好像有根箭，拔出来试试";
                break;
            case 18:
                str = "带上我方武装人员，触发打年兽去啊！";
                break;
            case 19:
                str = "这个场景好像在14关见过啊！";
                break;
        }
        return str;
    }

    /// <summary>
    /// Covers the same 0 to 19 range as the hints; gameController.Win writes the result to the win
    /// panel text.
    /// </summary>
    public static string WinText(int level)
    {
        string str = string.Empty;
        switch (level)
        {
            case 0:
                str = "这网站验证码太鬼畜了吧！";
                break;
            case 1:
                str = "终于买到票了，可以回家啦！";
                break;
            case 2:
                str = "哦也，等着上车咯";
                break;
            case 3:
                str = "回家咯回家咯！";
                break;
            case 4:
                str = "幸好没有撞到大坑里";
                break;
            case 5:
                str = "皇上，这左右联的字数为啥不一样啊？";
                break;
            case 6:
                str = "扫尘扫尘，除陈布新";
                break;
            case 7:
                str = "福到了，福到咯";
                break;
            case 8:
                str = "多谢皇上赐画";
                break;
            case 9:
                str = "爱妃，你看朕这烟花放的可好？";
                break;
            case 10:
                str = "这硬币这么大，万一吞下去可怎么弄出来？";
                break;
            case 11:
                str = "想想寡人还是蛮上镜的嘛";
                break;
            case 12:
                str = "这个怪物看着。。。像是年兽？";
                break;
            case 13:
                str = "这图是。。。民众大战年兽？";
                break;
            case 14:
                str = "呃，无名看了这棵大树是要做什么呢？";
                break;
            case 15:
                str = "啊。。。非礼勿视非礼勿视！";
                break;
            case 16:
                str = "弓做好啦！";
                break;
            case 17:
                str = "这箭看着像是老古董，真的是传说之箭么？";
                break;
            case 18:
                str = "人都到齐了，开战吧！";
                break;
            case 19:
                str = "年兽被打败啦，大家又可以安安心心过年咯！";
                break;
        }
        return str;
    }

    /// <summary>
    /// Only levels 2 and 4 have a failure line, so for every other level gameController.Fail puts
    /// an empty string on the fail panel.
    /// </summary>
    public static string FailText(int level)
    {
        string str = string.Empty;
        switch (level)
        {
            case 2:
                str = "快来人，这个人带着管制刀具！";
                break;
            case 4:
                str = "马车撞到了大坑里，坏了，大家只能去马路服务大厅换一个班次的车了";
                break;
        }
        return str;
    }
}
