/*
 * Lets the player pull the arrow upward. A press records the pointer position, and a release more
 * than 20 pixels above it sets level18.isPlayAni and hides imgSkin. From then on Update moves the
 * arrow down 3 units per frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class level18_Arrow : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    public level18 level;
    bool isEnter;
    Vector3 intoPos;
    public GameObject imgSkin;
    void Update () {
        if(gameController.instance.currentModel == gameModel.play && Time.timeScale != 0 && level.isPlayAni)//判断是否执行动画了
        {
            transform.Translate(Vector3.down * 3);//往下就是动画的特性
        }
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        isEnter = true;
        intoPos = Input.mousePosition;//记录一个当前的鼠标开始产生拉伸的点Y
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isEnter = false;
        // Example: a press at y 100 and a release at 125 starts the animation, while a release at
        // 120 does not, because the test is strictly greater.
        if (Input.mousePosition.y - intoPos.y > 20)//判断鼠标拉伸是否大于指定距离
        {
            level.isPlayAni = true;
            imgSkin.gameObject.SetActive(false);
        }
    }
}
