/*
 * Waits until two items have been dropped on their targets, which makes count 2. It then slides
 * imgCar right 3 units per frame until its local x passes a limit computed from the screen size,
 * and then calls Win.
 */
using UnityEngine;
using UnityEngine.UI;

public class level19 : MonoBehaviour {
    public int count;
    public Image imgCar;
    public bool isEnter;
    void Awake () {
        isEnter = false;
        count = 0;
    }
	void Update () {
        //进入游戏未暂停并且拖拽次数未两次
		if(gameController.instance.currentModel == gameModel.play && Time.timeScale != 0 && count == 2)
        {
            // The limit is computed in floats: an 800x600 screen gives 800*1.333*800/600*0.5+282,
            // about 993.
            if (imgCar.rectTransform.localPosition.x > Screen.width * (400f / 300f) * Screen.width / Screen.height * 0.5f + 282)
            {
                gameController.instance.Win();
            }
            else
            {
                imgCar.transform.Translate(Vector3.right * 3);//点击移动逻辑
            }
        }
	}
}
