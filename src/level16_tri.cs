/*
 * Keeps level16.isEnter true while a collider tagged "tri" overlaps this trigger, and false after
 * it leaves.
 */
using UnityEngine;

public class level16_tri : MonoBehaviour {
    public level16 level;
    //碰撞是否进入指定范围
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "tri")
        {
            level.isEnter = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "tri")
        {
            level.isEnter = false;
        }
    }
}
