/*
 * Sets level19.isEnter while a collider tagged "tri" overlaps this trigger, and clears it when
 * that collider leaves.
 */
using UnityEngine;

public class level19_tri : MonoBehaviour {
    public level19 level;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "tri")//进入指定
        {
            level.isEnter = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "tri")//检测出入指定位置是否为触发碰撞点
        {
            level.isEnter = false;
        }
    }
}
