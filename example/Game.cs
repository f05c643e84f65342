/*
 * Builds a small scene and drives it with text commands: a mouse verb runs Update and FixedUpdate
 * ticks under a simulated button state, and any other word sends the ball a collision or trigger
 * from the first active collider with that tag. Build must run before Play, which relies on the
 * instances set in Awake and on the shared scene list. Play answers with the game state, score and
 * rope end, and Main prints that line for each input line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Holds only objects made through Add, so only they get Awake, Start and ticks; the camera and
    /// UI objects created with new get none.
    /// </summary>
    private static List<GameObject> scene = new List<GameObject>();

    public static void Main()
    {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine(Play(line));
        }
    }

    private static GameObject Add(string tag = null, Component parent = null) {
        GameObject go = new GameObject { tag = tag };
        go.transform.parent = parent?.transform;
        scene.Add(go);
        return go;
    }

    public static Ball2D Build() {
        // Clearing both static lists lets Build run again, as each test does, without old
        // colliders being matched or hit.
        scene.Clear();
        Collider2D.all.Clear();
        Camera.main = new GameObject().AddComponent<Camera>();

        GameObject managers = Add();
        GameManager gameManager = managers.AddComponent<GameManager>();
        managers.AddComponent<ScoreManager>();
        UIManager ui = managers.AddComponent<UIManager>();
        managers.AddComponent<RateUs>();
        managers.AddComponent<AdvertisementManager>();
        managers.AddComponent<AnaliticManager>();
        gameManager.blockColors = new[] { new BlockColor { color1 = new Color { b = 1f } }, new BlockColor { color1 = new Color { r = 1f } } };
        ui.tutorialText = new GameObject();
        ui.bestScoreText = new GameObject();
        ui.endPanel = new GameObject();
        ui.endPanel.SetActive(false);
        ui.endScoreText = ui.endPanel.AddComponent<Text>();

        GameObject ceiling = Add("Blocks");
        ceiling.layer = 8;
        ceiling.transform.position = new Vector3(0f, 10f, 0f);
        // A 200 by 1 box centred at y 10 spans y 9.5 to 10.5, which puts the rope end the tests
        // expect at 9.50.
        ceiling.AddComponent<Collider2D>().size = new Vector2(200f, 1f);
        Wall wall = Add().AddComponent<Wall>();
        wall.colliders = new[] { Add("Wall", wall).AddComponent<Collider2D>().gameObject };
        foreach (string tag in new[] { "Bonus", "ExtraBonus" }) {
            Bonus bonus = Add().AddComponent<Bonus>();
            bonus.square1 = Add(tag, bonus).AddComponent<Collider2D>().gameObject;
            bonus.square2 = Add(tag, bonus).AddComponent<Collider2D>().gameObject;
        }

        GameObject ballObject = Add();
        ballObject.AddComponent<Rigidbody2D>();
        ballObject.AddComponent<DistanceJoint2D>();
        ballObject.AddComponent<LineRenderer>();
        // Assigned before Start runs, since GameManager.Start calls setBallReady on this ball.
        Ball2D ball = gameManager.ball = ballObject.AddComponent<Ball2D>();
        // Layer 8 gives mask 256, and the ceiling is the only object on that layer.
        ball.lm = new LayerMask { value = 1 << ceiling.layer };
        ball.crossMiniIconGo = new GameObject().AddComponent<RawImage>();

        // Every Awake runs before any Start, so the static Instance fields are set when Start code
        // reads them.
        scene.ForEach(go => go.SendMessage("Awake"));
        scene.ForEach(go => go.SendMessage("Start"));
        return ball;
    }

    public static string Play(string command) {
        string[] words = command.Split(' ');
        int mouse = Array.IndexOf(new[] { "press", "hold", "release", "wait" }, words[0]);
        GameObject ball = GameManager.Instance.ball.gameObject;
        Collider2D other = Collider2D.all.FirstOrDefault(c => c.CompareTag(words[0]) && c.gameObject.activeInHierarchy);
        // An optional second word gives the tick count, 1 by default. A tag word leaves mouse at
        // -1, so no ticks run.
        for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; mouse >= 0 && i > 0; i--) {
            // Press sets down and held, hold sets only held, release sets only up, and wait sets
            // none. The flags stay set across ticks, so "press 3" reports a fresh press on all
            // three.
            Input.buttonDown = mouse == 0;
            Input.button = mouse <= 1;
            Input.buttonUp = mouse == 2;
            scene.Where(go => go.activeInHierarchy).ToList().ForEach(go => go.SendMessage("Update"));
            scene.Where(go => go.activeInHierarchy).ToList().ForEach(go => go.SendMessage("FixedUpdate"));
        }
        // Blocks arrive as a collision, and every other tag as a trigger carrying the collider.
        if (other != null && other.CompareTag("Blocks")) {
            ball.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
        } else if (other != null) {
            ball.SendMessage("OnTriggerEnter2D", other);
        }
        LineRenderer rope = ball.GetComponent<LineRenderer>();
        return GameManager.Instance.gameState + " score " + ScoreManager.Instance.score
            + (rope.enabled ? $" rope {rope.positions[1].x:0.00} {rope.positions[1].y:0.00}" : " rope off");
    }
}
