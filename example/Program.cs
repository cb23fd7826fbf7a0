// The host's part: registers the scenes, starts in the menu, and runs the frames that each line of
// standard input asks for, printing what a player would see after each.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
Engine.Load(0);
string line;
while (!Application.quitRequested && (line = System.Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#"))
    {
        continue;
    }
    if (words[0] == "click")
    {
        GameObject.Find(words[1])?.GetComponent<My_SceneManager>()?.OnClick();
        Engine.Frame();
    }
    else
    {
        // w a s d space o as they are; up, down, left and right are the arrow keys.
        Input.held = words.Skip(1).Select(k => System.Enum.Parse<KeyCode>(k.Length > 1 && k != "space" ? k + "Arrow" : k, true)).ToHashSet();
        for (int i = int.Parse(words[0]); i > 0 && !Application.quitRequested; i--)
        {
            Engine.Frame();
        }
        Input.held.Clear();
    }
    System.Console.WriteLine(Status());
}

static string Status()
{
    var parts = new List<string> { $"t={Time.time:F2}", $"scene={SceneManager.active}" };
    parts.AddRange(Object.FindObjectsOfType<Text>().Select(t => $"{t.gameObject.name}=\"{t.text?.Replace("\n", " / ")}\""));
    parts.AddRange(Object.FindObjectsOfType<Image>().Select(i => $"{i.gameObject.name}={i.fillAmount:F2}"));
    var player = Object.FindObjectOfType<Player>();
    if (player)
    {
        parts.Add($"player={player.transform.position} {player.GetComponent<Animator>().state ?? "Idle"} cells={player._powerCell}");
    }
    var fire = Object.FindObjectOfType<Fire>();
    if (fire)
    {
        parts.Add($"fire={fire._hp} enemies={Count<Enemy>()} powercells={Count<PowerCell>()} shockwaves={Count<ShockWave>()} explosions={Count<ParticleSystem>()}");
    }
    var slide = Object.FindObjectOfType<Slide>();
    if (slide)
    {
        parts.Add($"slide z={slide.transform.localPosition.z:F2}");
    }
    var credits = Object.FindObjectOfType<SlideCredits>();
    if (credits)
    {
        parts.Add($"credits y={credits.transform.position.y:F2}");
    }
    parts.Add("heard: " + string.Join(", ", AudioSource.played.GroupBy(c => c.name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key)));
    AudioSource.played.Clear();
    return string.Join("  ", parts);
}

static int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;
