using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Line-drawing level: a drag must begin on one endpoint and be released with the pointer over the
/// other.
/// </summary>
public class level17 : MonoBehaviour {
    public bool isEnter;//本身默认为false，当鼠标悬停在指定触发碰撞位置时isEnter为久true触发碰撞
    public bool isOne;//当新建绳子一为true时，isTwo为false新建绳子为两根，从一出发才可isEnter
    public bool isTwo;//绳子↑
    Vector3 pos;
    public int lineIndex;//RawImage为画布，来模拟一根绳子存在，来一条模拟绳子的生成，每帧进行判断
    public int index;
    public GameObject imgRope;
    public Camera cam;//生成一根线用到相机
    public RawImage imgLine;//初始化一个用来生成线的RawImage
    // Use this for initialization
    void Awake ()
    {
        index = 0;
        lineIndex = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        //进入game并且没有暂定
		if(gameController.instance.currentModel == gameModel.play && Time.timeScale != 0f)
        {
            //如果isOne 或者isTwo两个变为true，进入线条生成函数
            if(isOne || isTwo)
            {
                pos = Input.mousePosition;//通过触控方式移动一条线（鼠标当前位置存pos变量）
                // lineIndex counts frames while a drag is held, and the loop just below keeps
                // index equal to it.
                lineIndex++;//遍历加一
            }
            while (index < lineIndex)
            {
                index++;
            }
        }
	}
}
