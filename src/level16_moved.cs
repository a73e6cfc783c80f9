/*
 * Lets the player drag an item onto a target. A drop while level16's isEnter is set destroys the
 * item, starts level16's animation and shows the rope object. Any other drop snaps the item back
 * to where it started.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class level16_moved : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    public level16 level;
    bool isClick;
    Vector3 startPos;
    public GameObject imgRope;
    void Awake () {
        startPos = transform.position;//初始化坐标
        isClick = false;
    }
	
	// Update is called once per frame
	void Update () {
		if(gameController.instance.currentModel == gameModel.play && isClick)//判断当前点击flag是否为true
        {
            transform.position = Input.mousePosition;
        }
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        isClick = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (level.isEnter)//检测是否与指定位置碰撞为true
        {
            Destroy(gameObject);
            level.isPlay = true;
            imgRope.SetActive(true);
        }
        else
        {
            // isClick is cleared only on a failed drop, because a successful drop destroys the
            // object.
            isClick = false;
            transform.position = startPos;
        }
    }
}
