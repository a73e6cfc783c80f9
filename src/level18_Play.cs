/*
 * Once level18.isPlayAni is set, enables this Image and steps through the sprite array, one frame
 * each time timer reaches speed seconds. After the last sprite it hides its own object and sets
 * level18.isOver, which level18's Update turns into a Win.
 */
using UnityEngine;
using UnityEngine.UI;

public class level18_Play : MonoBehaviour {
    public level18 level;
    public Sprite[] sprite;
    public float speed;
    public float timer;
    int frameCount;
    Image img;
    void Awake () {
        timer = 0;
        frameCount = 0;
        img = GetComponent<Image>();//更换图片
    }
	void Update ()
    {
        //开启游戏并且未被暂停以及动画执行
		if(gameController.instance.currentModel == gameModel.play && Time.timeScale != 0f && level.isPlayAni)
        {
            if (img.enabled != true)
            {
                img.enabled = true;//判断组件是否开启，开启了再往下，需要用img的组价这里需要判断
            }
            //五帧动画的实现逻辑，做差值取Sprite数组里的图片，或者五个图片直接通过差值取出
            if (frameCount < sprite.Length)
            {
                timer += Time.deltaTime;
                if(timer >= speed)
                {
                    img.sprite = sprite[frameCount];
                    img.SetNativeSize();
                    timer = 0;
                    frameCount++;
                }
            }
            else
            {
                // Deactivating the object stops its Update calls, so isOver is set only once.
                gameObject.SetActive(false);
                level.isOver = true;
            }
        }
	}
}
