using UnityEngine;

/// <summary>
/// Level 2's clock: it counts down while the level is in play and isPause is clear, and the level
/// fails when it runs out. Pausing level 2 sets isPause instead of freezing the game.
/// </summary>
public class level2 : MonoBehaviour {
    public bool isPause;//暂停后时间停止
    public float time;//剩余时间（秒）
	void Update () {
        if (gameController.instance.currentModel == gameModel.play && !isPause)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                gameController.instance.Fail();
            }
        }
	}
}
