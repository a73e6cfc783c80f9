using UnityEngine;

/// <summary>
/// The game's sounds: the click every button plays, the background music that plays from the
/// start, and the win and fail sounds that gameController plays with the result panels.
/// </summary>
public class audController : MonoBehaviour
{
    public static audController instance;
    public static AudioSource audClick;
    public AudioSource audBG, audButton, audSucess, audFail;
    void Awake()
    {
        instance = this;
        audClick = audButton;
        audBG.Play();
    }
    public AudioSource PlaySucessAud(int level)
    {
        return audSucess;
    }
    public AudioSource PlayFailAud(int level)
    {
        return audFail;
    }
}
