using UnityEngine;

/// <summary>
/// Won once level18_Play reports that its animation has finished.
/// </summary>
public class level18 : MonoBehaviour {
    public bool isPlayAni;//判断动画是否被执行，执行则为true否则不执行动画
    public bool isOver;//判断动画是否停止，如果停止则为true
    // Use this for initialization
    void Awake ()
    {
        isPlayAni = false;
        isOver = false;
    }
	
	// Update is called once per frame
	void Update () {
        //如果游戏被开启并且未被暂停如果动画停止则进入下一关，否则继续动画
		if(gameController.instance.currentModel == gameModel.play && Time.timeScale !=0 && isOver)
        {
            // Win is called on every frame while isOver stays set.
            gameController.instance.Win();
        }
	}
}
