/*
 * Runs a timing game: a green marker slides back and forth along a bar, and the player taps when
 * it lines up with the end of a randomly filled red bar. Update moves the marker while isStop is
 * false. Click judges the tap and then sets isStop, so Update plays a half-second mouth animation.
 * After that pause, five hits call Win; otherwise the red fill is rolled again. A miss calls Fail
 * at once, but the same pause still follows.
 */
using UnityEngine;
using UnityEngine.UI;

public class level15 : MonoBehaviour {
    public Image imgRed;//上方红色格子，用来做随机
    public Image imgGreen;//下方会移动的绿色格子
    public float ramFillA;//记录红色格子的加载范围
    bool isStop;//移动点击为真则停止
    /// <summary>
    /// t counts the seconds of the pause after a tap and is set back to zero when the pause ends.
    /// </summary>
    float t;//设置间隔时间
    Vector3 movePos;//设置绿色格子按照X轴移动
    public int count;//判断通过的次数
    bool isLeft;//左右移动时为真，左移动绿色X轴坐标为正数，右移时为负数
    public int speed;//速度
    public Image imgWM;//老师图片
    public Text txtProgram;//小孩词语
    void Awake () {
        t = 0;
        txtProgram.text = "游戏进度:0/5";
        movePos = imgGreen.rectTransform.localPosition;//初始化绿色格子的坐标在最左方，也就是说图片的坐标在正中点
        isLeft = true;
        count = 0;
        // Through 318*(fill-0.5), a fill of 0.08 to 0.95 gives a target x of about -133.6 to
        // 143.1, close to the marker's sweep of about -140 to 140.
        ramFillA = Random.Range(0.08f, 0.95f);//随机红色格子加载的范围
        imgRed.fillAmount = ramFillA;//完成随机
        isStop = false;

        GetComponent<Button>().onClick.AddListener(Click);
    }

    public void Click()//监听点击用此方法
    {
        // The timeScale check ignores taps while the game is paused, and isStop ignores taps
        // during the pause animation.
        if (gameController.instance.currentModel == gameModel.play && Time.timeScale != 0 && !isStop)//进入游戏且游戏未暂停
        {
            audController.audClick.Play();
            //实现点击时老师的图片变张开口的图片
            imgWM.sprite = Resources.Load<Sprite>("pic/level15/2");
            imgWM.SetNativeSize();
            // Example: ramFillA 0.6 gives a target of 31.8, so the tap counts only if movePos.x
            // lies strictly between 16.8 and 46.8, a window 30 units wide.
            if (movePos.x + 15f > (318 * (ramFillA - 0.5f)) && movePos.x - 15f < (318 * (ramFillA - 0.5f)))//逻辑运算：第一步：首先绿色格子的一半加上一定误差（15，防止与下面的数据产生正负问题），判断是否大于了绿色图片加载，它加载的范围是-0.5~0.5，而小孩加载是0~1（ramfillA的随机数），大于了则处于左边
                                                                                                                                  //第二步：再判断绿色格子的一半减去一定误差是否大于红色图片，如果符合上面两个条件，那么判断小孩点击的时候的绿色小方块在红色图片的位置内，就可以进入run里，那么通关次数前往5，完成任务，显示winui
            {
                count++;
                txtProgram.text = "游戏进度:" + count + "/5";
            }
            else
            {
                gameController.instance.Fail();
            }
            // Freezes the marker, and ignores taps, for the half-second teacher animation handled in Update.
            isStop = true;
        }
    }
    // Update is called once per frame
    void Update () {
        if (gameController.instance.currentModel == gameModel.play && Time.timeScale != 0)
        {
            //点击时做0.5秒老师动画后跳出
            if (isStop)
            {
                if (t < 0.5f)//是否在0.5秒内
                {
                    t += Time.deltaTime;
                }
                else
                {
                    t = 0;//初始化时间
                    imgWM.sprite = Resources.Load<Sprite>("pic/level15/1");
                    imgWM.SetNativeSize();
                    isStop = false;//关闭条件
                    // count is set to zero only in Awake, so misses do not lower it here.
                    if (count == 5)//通关5得次数
                    {
                        gameController.instance.Win();//进入Run
                    }
                    else
                    {
                        //否则，没超过5次那么继续随机红色格子的范围
                        ramFillA = Random.Range(0.08f, 0.95f);
                        imgRed.fillAmount = ramFillA;
                    }
                }
            }
            else//如果没有点击开启游戏
            {
                if (isLeft)//左移
                {
                    // speed is in local units per frame, and the marker can pass -140 by up to one
                    // step before it turns around.
                    if (movePos.x > -140f)
                    {
                        movePos.x -= speed;//改变绿色木块的坐标向左移动，speed是速度，也就是改变x轴的坐标
                    }
                    else
                    {
                        isLeft = false;//移到头就把bool值变为false
                    }
                }
                else//右移的逻辑一样
                {
                    if (movePos.x < 140f)
                    {
                        movePos.x += speed;
                    }
                    else
                    {
                        isLeft = true;
                    }
                }
                // movePos is a Vector3 value, so the image moves only when the value is written
                // back here.
                imgGreen.rectTransform.localPosition = movePos;//最总图片移动的坐标，要在update里面进行改变坐标
            }
        }
	}
}
