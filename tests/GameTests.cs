/*
 * Each test builds a fresh scene and drives it through Game.Play, checking the returned line and
 * fields of the engine classes. The first follows the rope through hold, release and press. The
 * second checks that a block hit leaves the game running before doFirstTouch and ends it
 * afterwards, showing the end panel and logging max scores, and the third checks that repeated
 * walls and bonuses score once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void HoldReelsInReleaseDropsAndPressShootsTheRope()
    {
        Ball2D ball = Game.Build();
        DistanceJoint2D joint = ball.GetComponent<DistanceJoint2D>();
        float distance = joint.distance;
        Assert.Equal("Game score 0 rope 9.50 9.50", Game.Play("hold"));
        Assert.False(UIManager.Instance.tutorialText.activeSelf || UIManager.Instance.bestScoreText.activeSelf);
        Assert.True(joint.distance < distance);
        Assert.Equal(new Vector3(-0.185f, 0.7f, -4.25f), Camera.main.transform.position);
        Assert.Equal(9f, ball.GetComponent<Rigidbody2D>().force.y);
        Assert.EndsWith("rope off", Game.Play("release"));
        Assert.False(joint.enabled);
        Assert.EndsWith("0.35 0.35", Game.Play("press"));
        Assert.EndsWith("0.71 0.71", Game.Play("hold"));
        // Thirty more hold ticks bring the rope end to the ceiling edge at 9.50.
        Assert.EndsWith("9.50 9.50", Game.Play("hold 30"));
    }

    [Fact]
    public void InputWaitsForRateUsAndAdsAndBlocksEndTheGameOnceStarted()
    {
        Ball2D ball = Game.Build();
        StringWriter log = new StringWriter();
        // Captures Debug.Log output, which Debug.Log here writes to the console.
        Console.SetOut(log);
        RateUs.instance.IS_RATE_US_ACTIVE = true;
        Game.Play("hold");
        RateUs.instance.IS_RATE_US_ACTIVE = false;
        AdvertisementManager.instance.inView = true;
        Game.Play("hold");
        Assert.StartsWith("Game score 0 ", Game.Play("Blocks"));
        ball.doFirstTouch();
        Game.Play("Bonus");
        Assert.Equal("EndGame score 10 rope off", Game.Play("Blocks"));
        Assert.True(UIManager.Instance.endPanel.activeSelf && UIManager.Instance.endScoreText.text == "10");
        Assert.False(ball.gameObject.activeSelf);
        Assert.Contains("MaxScores:10", log.ToString());
    }

    [Fact]
    public void WallsAndBonusesScoreOnce()
    {
        Game.Build();
        foreach (string tag in new[] { "Wall", "Wall", "Bonus", "Bonus", "ExtraBonus", "ExtraBonus" }) {
            Game.Play(tag);
        }
        // 85 is 10 + 25 + 50, each ScoreManager amount once.
        Assert.Equal(85f, ScoreManager.Instance.score);
        Assert.Equal(GameManager.Instance.blockColors[1].color1, Camera.main.backgroundColor);
    }
}
