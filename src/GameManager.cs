/*
 * Holds the game state and the ball, readies the ball at x 0 when the game starts, and cycles the
 * camera background through blockColors.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public GameState gameState;
    public Ball2D ball;
    public BlockColor[] blockColors;
    private int colorIndex;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        gameState = GameState.Game;
        ball.setBallReady(0);
    }

    public Vector3 getBallStartPosition(int specificXPos) {
        return new Vector3(specificXPos, 0f, 0f);
    }

    public void changeBackground() {
        // With two colors, successive calls pick 1, 0, 1.
        colorIndex = (colorIndex + 1) % blockColors.Length;
        Camera.main.backgroundColor = blockColors[colorIndex].color1;
    }
}
