/*
 * Plays the imgP frames in order on imgPlayer once isPlay is set, and then wins the level. Each
 * frame Update adds elapsed time to timer. When timer reaches speed seconds, the next sprite is
 * shown and the counter advances. With four sprites and speed 0.2, for example, Win comes after
 * about 0.8 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class level16 : MonoBehaviour {
    public Sprite[] imgP;
    public Image imgPlayer;
    public float speed;
    public float timer;
    int frameCount;
    public bool isPlay;
    public bool isEnter;
    // Use this for initialization
    void Awake () {
        timer = 0;
        frameCount = 0;
        isEnter = false;
        isPlay = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        //进入game 并且开启游戏
		if(gameController.instance.currentModel == gameModel.play && Time.timeScale != 0 && isPlay)
        {
            if (frameCount < imgP.Length)
            {
                timer += Time.deltaTime;
                if(timer >= speed)
                {
                    imgPlayer.sprite = imgP[frameCount];//通过差值赋值来实现动画
                    imgPlayer.SetNativeSize();//每次更换数据都定义图片大小
                    timer = 0;
                    frameCount++;
                }
            }
            else
            {
                gameController.instance.Win();
            }
        }
	}
}
