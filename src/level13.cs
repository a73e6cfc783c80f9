using UnityEngine;

/// <summary>
/// The tile-swap level (levels 13 and 14). The tiles report the tile that the dragged one is over;
/// the level is won once a swap has started it and every tile is back in its own slot.
/// </summary>
public class level13 : MonoBehaviour {
    public bool isEnter;//拖拽的图片是否进入另一张图片
    public level13_moved eachImg;//被进入的图片，交换的对象
    public bool isStart;//是否已经交换过
    public int movedCount;//交换次数
    public bool isLevel14;//第14关限制交换次数
    public level13_moved[] imgs;//所有图片
	void Update () {
        if (gameController.instance.currentModel == gameModel.play && isStart)
        {
            foreach (level13_moved img in imgs)
            {
                if (!img.isTrue)
                {
                    return;
                }
            }
            gameController.instance.Win();
        }
	}
}
