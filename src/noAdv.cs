using UnityEngine;

public class noAdv : MonoBehaviour
{
    public float t;
    private void Awake()
    {
        t = 0;
    }

    /// <summary>
    /// Hides this panel after a tap, after the Android back key, or after 1.5 seconds.
    /// </summary>
    private void Update()
    {
        if(gameObject.activeSelf)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    gameObject.SetActive(false);
                }
            }
            if (Input.GetMouseButtonDown(0))
            {
                gameObject.SetActive(false);
            }
            // The timer is only reset when the 1.5 second limit is reached, so a panel closed by a
            // tap or the back key keeps its elapsed time for the next time it is shown.
            t += Time.deltaTime;
            if(t>=1.5f)
            {
                t = 0;
                gameObject.SetActive(false);
            }
        }
    }
}
