// Plays the part of the Unity player, around the game's own scripts on the stand-in engine in
// stubs/: it loads the scenes (Scenes.cs), takes the input devices' part from commands read one a
// line, and prints the screen. Each command is applied, then one frame of 1/60 s runs.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    const float Frame = 1 / 60f;

    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Run(Frame);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            int frames = 1;
            if (!Apply(words[0], rest, ref frames)) Console.WriteLine("unknown command or object: " + line);
            for (int i = 0; i < frames && !Engine.quit; i++) Engine.Run(Frame);
        }
    }

    static bool Apply(string command, string rest, ref int frames)
    {
        int lastSpace = rest.LastIndexOf(' ');
        switch (command)
        {
            case "mouse":
                if (!Number(rest.Substring(0, Math.Max(0, lastSpace)), out float x) || !Number(rest.Substring(lastSpace + 1), out float y)) return false;
                Engine.mouse = new Vector3(x, y);
                return true;
            case "press":
            case "release":
                if (!Enum.TryParse(rest, out KeyCode key)) return false;
                if (command == "press") Engine.Press(key);
                else Engine.Release(key);
                return true;
            case "button":
                Button button = GameObject.Find(rest)?.GetComponent<Button>();
                if (button == null) return false;
                button.onClick.Invoke();
                return true;
            case "hover":
                GameObject target = GameObject.Find(rest);
                target?.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(new PointerEventData());
                return target != null;
            case "leave":
                target = GameObject.Find(rest);
                target?.GetComponent<IPointerExitHandler>()?.OnPointerExit(new PointerEventData());
                return target != null;
            case "slide":
                Slider slider = lastSpace < 0 ? null : GameObject.Find(rest.Substring(0, lastSpace))?.GetComponent<Slider>();
                if (slider == null || !Number(rest.Substring(lastSpace + 1), out float value)) return false;
                slider.value = value;
                return true;
            case "wait":
                if (!Number(rest, out float seconds)) return false;
                frames = Math.Max(1, (int)Math.Round(seconds / Frame));
                return true;
            case "show":
                Show();
                return true;
        }
        return false;
    }

    static bool Number(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    // The active scene, then each active object: its position and what it shows or plays.
    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject shown in Engine.Objects())
        {
            string line = "  " + shown.name + " at " + shown.transform.position;
            string text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TMP_Text>()?.text;
            if (text != null) line += " text \"" + text.Replace("\n", "\\n") + "\"";
            if (shown.GetComponent<TMP_Text>() is TMP_Text colored) line += " " + colored.color;
            if (shown.GetComponent<Image>() is Image image) line += " image " + (image.enabled ? "on " : "off ") + image.color;
            if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) line += " sprite " + sprite.color;
            if (shown.GetComponent<Renderer>()?.material is Material material) line += " " + material.name + " offset " + material.mainTextureOffset;
            if (shown.GetComponent<Slider>() is Slider slider) line += " slider " + slider.value.ToString(CultureInfo.InvariantCulture);
            if (shown.GetComponent<AudioSource>()?.lastPlayed is AudioClip clip) line += " played " + clip.name;
            Console.WriteLine(line);
        }
    }
}
