/*
 * Hides the opening texts and shows the end panel with the score truncated to an integer, so 10.9
 * displays as 10. Awake publishes the instance.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public GameObject tutorialText;
    public GameObject bestScoreText;
    public GameObject endPanel;
    public Text endScoreText;

    private void Awake()
    {
        Instance = this;
    }

    public void hideTutorialAndBestScoreText() {
        tutorialText.SetActive(false);
        bestScoreText.SetActive(false);
    }

    public void SetEndPanel(float score) {
        endPanel.SetActive(true);
        endScoreText.text = ((int)score).ToString();
    }
}
