using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The player's part: runs a typed command frame by frame, then tells what the player would see.
/// </summary>
public static class Commands
{
    /// <summary>Where a swipe starts when no point is given: the middle of the screen.</summary>
    static readonly Vector2 screenMiddle = new Vector2(540, 960);

    /// <summary>
    /// load N [LEVEL], click NAME, key, swipe DX [X Y], wait SECONDS. An unknown command or button
    /// says so and changes nothing.
    /// </summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
        string verb = w.Length > 0 ? w[0] : "";
        if (verb == "load" && n.Length > 0 && n[0] >= 0 && n[0] < Application.levelCount && !n.Contains(float.NaN))
        {
            if (n.Length > 1)
                Utility.instance.levelToLoad = (int)n[1];
            Application.LoadLevel((int)n[0]);
            Frames(1);
        }
        else if (verb == "click" && w.Length == 2)
        {
            Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == w[1]);
            if (button == null)
                return "no button " + w[1] + "\n";
            button.Click();
            Frames(1);
        }
        else if (verb == "key" && w.Length == 1)
        {
            Input.anyKey = true;
            Frames(1);
            Input.anyKey = false;
        }
        else if (verb == "swipe" && (n.Length == 1 || n.Length == 3) && !n.Contains(float.NaN))
            Swipe(n[0], n.Length == 3 ? new Vector2(n[1], n[2]) : screenMiddle);
        else if (verb == "wait" && n.Length == 1 && n[0] >= 0)
            Frames((int)Math.Round(n[0] / 0.02f));
        else
            return "unknown command: " + line + "\n";
        return Show();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>One finger down, dragged dx pixels over five frames, then lifted.</summary>
    static void Swipe(float dx, Vector2 from)
    {
        for (int i = 0; i <= 5; i++)
        {
            Input.touches = new[] { new Touch { position = new Vector2(from.x + dx * i / 5, from.y), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } };
            Frames(1);
        }
        Input.touches = new Touch[0];
        Frames(1);
    }

    /// <summary>Active texts, images and buttons (disabled ones marked), the ball, faded objects and the aim line.</summary>
    public static string Show()
    {
        var s = new StringBuilder();
        foreach (Text text in Object.FindObjectsOfType<Text>())
            s.AppendLine(text.name + ": " + text.text.Replace("\n", " "));
        foreach (Image image in Object.FindObjectsOfType<Image>())
            s.AppendLine(image.name + ": " + (image.sprite != null ? image.sprite.name : Math.Round(image.fillAmount * 100) + "%"));
        s.AppendLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.interactable ? b.name : b.name + " (disabled)")));
        GameManager game = Object.FindObjectOfType<GameManager>();
        if (game != null && game.hole != null)
            s.AppendLine("ball at " + game.ball.transform.position + ", " + Vector3.Distance(game.ball.transform.position, game.hole.transform.position).ToString("F2", CultureInfo.InvariantCulture) + " from the hole");
        Object faded = Resources.Load("transparentMaterial");
        string[] names = Object.FindObjectsOfType<MeshRenderer>().Where(r => r.material == faded).Select(r => r.name).ToArray();
        if (names.Length > 0)
            s.AppendLine("faded: " + string.Join(", ", names));
        foreach (LineRenderer line in Object.FindObjectsOfType<LineRenderer>().Where(l => l.enabled))
            s.AppendLine("aim line from " + line.GetPosition(0) + " to " + line.GetPosition(1));
        return s.ToString();
    }
}
