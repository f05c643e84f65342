/// <summary>
/// Phases of play stored in GameManager.gameState and printed by Game.Play.
/// </summary>
public enum GameState
{
    Menu,
    Game,
    EndGame
}
