/*
 * Keeps a running float score and adds fixed amounts: 10 for a bonus, 25 for a special bonus and
 * 50 for a level. Awake publishes the instance.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager Instance;

    public float score;
    private float bonus = 10f;
    private float specialBonus = 25f;
    private float levelBonus = 50f;

    private void Awake()
    {
        Instance = this;
    }

    public void getBonus() {
        score += bonus;
    }

    public void getSpecialBonus() {
        score += specialBonus;
    }

    public void getLevelBonus() {
        score += levelBonus;
    }
}
