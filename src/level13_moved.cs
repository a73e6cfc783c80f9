/*
 * Makes a puzzle tile draggable and swaps it with the tile it is dropped on. While the tile is
 * pressed, Update pins it to the pointer. The tile it lands over registers itself in the shared
 * level object through its trigger. OnPointerUp then exchanges the two tiles' positions,
 * remembered start positions and changeIndex values. Each frame isTrue reports whether the tile's
 * current changeIndex matches its own index.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class level13_moved : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    public int index;
    public int changeIndex;
    public bool isMoved;
    public bool isTrue;
    public Vector3 startPos;
    public level13 level;
    // Use this for initialization
    void Awake () {
        isMoved = false;
    }
    // Use this for initialization
    void Start(){
        // startPos is the slot a failed drop returns to, and it is refreshed after every swap.
        startPos = transform.position;
    }
    // Update is called once per frame
    void Update () {
        if (gameController.instance.currentModel == gameModel.play)
        {
            //判断是否选择了该模块
            if (isMoved)
            {
                transform.position = Input.mousePosition;//鼠标移动对应的位置
            }
            //判断是否转换到正确位置
            if (changeIndex == index)
            {
                isTrue = true;
            }
            else
            {
                isTrue = false;
            }
        }
	}
    //松开鼠标
    public void OnPointerUp(PointerEventData eventData)
    {
        if (level.isEnter)//判断当前选择的图片是否进入与另外一个选择的图片碰撞位置
        {
            // On level 14 swaps are allowed only while movedCount is 0 to 4, so at most five swaps
            // happen there; other levels have no limit.
            if (!level.isLevel14||level.movedCount<5)//判断关卡和遍历次数
            {
                level.isStart = true;//开始标记为bool
                transform.position = level.eachImg.transform.position;//改变选择的位置
                // The target takes the dragged tile's old slot, so this must read startPos before
                // it is overwritten below.
                level.eachImg.transform.position  = startPos;
                //改变各自的序号
                int a = changeIndex;
                changeIndex = level.eachImg.changeIndex;
                level.eachImg.changeIndex = a;

                // Both tiles remember their new slots, so a later failed drop snaps each back to
                // the slot it now holds.
                startPos = transform.position;
                level.eachImg.startPos = level.eachImg.transform.position;

                level.isEnter = false;//置碰撞默认无
                level.movedCount++;//变化遍历次数
            }
        }
        else
        {
            //回到原来的位置
            transform.position = startPos;
        }

        //置拖拽的bool为false
        isMoved = false;
    }
    //点击图片执行的方法
    public void OnPointerDown(PointerEventData eventData)
    {
        isMoved = true;
    }
    //碰撞检测
    void OnTriggerEnter2D(Collider2D collider)
    {
        // Only a tile that is not being dragged registers as eachImg, so the dragged tile never
        // picks itself as the swap target.
        if (collider.tag == "tri"&!isMoved)//检测是正确进入的位置后
        {
            level.isEnter = true;
            level.eachImg = this;
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "tri"&!isMoved)//检测是进入的位置后
        {
            level.isEnter = false;
        }
    }
}
