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
            // The timer is also reset when a tap or the back key has closed the panel, so each
            // showing lasts the full 1.5 seconds.
            t += Time.deltaTime;
            if(t>=1.5f || !gameObject.activeSelf)
            {
                t = 0;
                gameObject.SetActive(false);
            }
        }
    }
}
