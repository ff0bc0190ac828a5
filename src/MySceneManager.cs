/// <summary>
/// Constant names of the game-over and win scenes, kept as strings.
/// </summary>
public static class MySceneManager {

    public const string GameOver = "GameOver";
    public const string Win = "Win";
}
