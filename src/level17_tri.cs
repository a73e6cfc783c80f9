/*
 * Handles the two rope ends of level17, and isOne selects which end this component is. Pressing an
 * end marks it as the start in level17. Entering the opposite end while a drag is under way sets
 * isEnter. Releasing there shows the rope and calls Win. Every release resets the line counters
 * and clears both start flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class level17_tri : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerEnterHandler,IPointerExitHandler {
    public level17 level;
    public bool isOne;
    //鼠标到达触发点碰撞指定位置
    public void OnPointerEnter(PointerEventData eventData)
    {
        // An end accepts the pointer only when the drag began at the other end, so hovering over
        // the starting end never sets isEnter.
        if (isOne)
        {
            if (level.isTwo)
            {
                level.isEnter = true;//检测是否碰撞到进入指定位置范围
            }
        }
        else
        {
            if (level.isOne)
            {
                level.isEnter = true;
            }
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving any end clears isEnter, so the pointer must still be over the opposite end when
        // released.
        level.isEnter = false;
    }
    //是否点击
    public void OnPointerDown(PointerEventData eventData)
    {
        if (isOne)
        {
            level.isOne = true;
        }
        else
        {
            level.isTwo = true;
        }
    }
    //鼠标松开后
    public void OnPointerUp(PointerEventData eventData)
    {
        // Unity sends the up event to the object that got the down event, so this runs on the end
        // where the drag started.
        level.lineIndex = 0;//初始化线条长度，否则线条会被拉长
        level.index = 0;
        if (level.isEnter)//如果进入指定区域则触发线条生成
        {
            // In the non-winning branches the flags are only cleared, so a failed release needs a
            // fresh press to try again.
            if (isOne)
            {
                if (level.isOne)
                {
                    level.imgRope.SetActive(true);
                    gameController.instance.Win();
                    level.isOne = false;
                    level.isTwo = false;
                }
                else
                {
                    level.isOne = false;
                    level.isTwo = false;
                }
            }
            else
            {
                if (level.isTwo)
                {
                    level.imgRope.SetActive(true);
                    gameController.instance.Win();
                    level.isOne = false;
                    level.isTwo = false;
                }
                else
                {
                    level.isOne = false;
                    level.isTwo = false;
                }
            }
        }
        else
        {
            level.isOne = false;
            level.isTwo = false;
        }
    }
}
