/*
 * Makes an item draggable. A release while level19.isEnter is set counts one delivery, clears the
 * flag and destroys the item. Any other release returns the item to the position it had in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class level19_move : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    bool isMoved;
    public level19 level;
    Vector3 startPos;
    void Awake () {
        startPos = transform.position;//初始化坐标
        isMoved = false;
    }

    void Update()
    {
        //开启游戏并且没停不un，判断是否被点击
        if (gameController.instance.currentModel == gameModel.play && Time.timeScale != 0f)
        {
            if (isMoved)
            {
                transform.position = Input.mousePosition;
            }
        }
    }

    //鼠标按下
    public void OnPointerDown(PointerEventData eventData)
    {
        // Update follows the pointer only while the game is in play mode and not paused.
        isMoved = true;
    }
    //鼠标松开
    public void OnPointerUp(PointerEventData eventData)
    {
        if (level.isEnter)//是否进入指定点
        {
            level.count++;
            // Clearing isEnter here means the next item must trigger the target again before it
            // counts.
            level.isEnter = false;
            Destroy(gameObject);
        }
        else
        {
            isMoved = false;
            transform.position = startPos;
        }
    }
}
