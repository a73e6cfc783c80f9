/// <summary>
/// What the game is doing: on a menu, playing a level, or showing a failure.
/// </summary>
public enum gameModel
{
    menu,
    play,
    fail
}
