/*
 * Drives the game from standard input. Main registers the two scenes, loads GamePlay and runs one
 * frame, then passes each typed line to Follow until input ends. Follow treats the first word as
 * the command: wait, show, prefs, select and slide act on the engine, the scene or the saved prefs
 * directly. Any other word is called by reflection as a public GameController method, with the
 * remaining words as its arguments. Commands that change the scene run a frame afterwards. A
 * failing command prints its error and the loop goes on; PlayerPrefs is saved once, when input
 * ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads GamePlay, runs the frames and passes on typed clicks, one command a line
/// (see README).
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneManager.AddScene("GamePlay", GamePlayScene.Build);
        // MainMenu is given a builder that makes nothing, so loading it leads to an empty scene.
        SceneManager.AddScene("MainMenu", () => { });
        SceneManager.LoadScene("GamePlay");
        // This first frame gives the woken scripts their Start and one Update before any command
        // is read.
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Follow(line.Trim());
            }
            catch (Exception e)
            {
                // method.Invoke wraps the game's exception in a TargetInvocationException, so the
                // inner exception's message is printed when there is one.
                Console.WriteLine("Can't follow \"" + line + "\": " + (e.InnerException ?? e).Message);
            }
        }
        // ReadLine returns null only at the end of input, so prefs are written once, after the
        // last command.
        PlayerPrefs.Save();
    }

    static void Follow(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest is the line after its first word, so "slide Canvas/PasueDlg/Volume 0.5" gives
        // "Canvas/PasueDlg/Volume 0.5".
        string rest = line.Substring(words.Length == 0 ? 0 : words[0].Length).Trim();
        if (words.Length == 0)
        {
            return;
        }
        else if (words[0] == "wait")
        {
            // At 60 frames a second, "wait 1.5" runs 90 frames.
            Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
        }
        else if (words[0] == "show")
        {
            // With no path, every root is printed with its whole tree; with a path, only that
            // object's tree is printed.
            Show(rest == "" ? Engine.Roots() : new[] { Found(rest) }, "");
        }
        else if (words[0] == "prefs")
        {
            Console.Write(PlayerPrefs.ToText());
        }
        else if (words[0] == "select")
        {
            EventSystem.current.SetSelectedGameObject(Found(rest));
            Engine.Frame();
        }
        else if (words[0] == "slide")
        {
            // Only the last space separates the path from the value, so a path may contain spaces.
            // For example, "Canvas/PasueDlg/Volume 0.5" gives the path "Canvas/PasueDlg/Volume"
            // and the value 0.5.
            string path = rest.Substring(0, rest.LastIndexOf(' '));
            Found(path).GetComponent<Slider>().value = float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture);
            Engine.Frame();
        }
        else if (words[0] == "InappAdded")
        {
            throw new InvalidOperationException("the store calls it after a paid purchase, and the host is no store");
        }
        else
        {
            GameController game = UnityEngine.Object.FindObjectOfType<GameController>();
            if (game == null)
            {
                throw new InvalidOperationException("the scene has no GameController");
            }
            // This takes the first public method, static or instance and inherited ones included,
            // whose name matches and whose parameter count equals the number of words after the
            // command. Each word is one argument, so no argument can contain a space.
            MethodInfo method = typeof(GameController).GetMethods().FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
            if (method == null)
            {
                throw new MissingMethodException("GameController has no public method " + words[0] + " with " + (words.Length - 1) + " arguments");
            }
            // Each word is converted to its parameter's type in the invariant culture, so "2.5"
            // fits a float and "true" a bool. A word that doesn't convert throws, and the command
            // is reported as failed.
            object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            method.Invoke(game, args);
            // The frame after the call lets Update, due invokes and coroutines react before the
            // next command.
            Engine.Frame();
        }
    }

    static GameObject Found(string path)
    {
        GameObject found = GameObject.Find(path);
        if (found == null)
        {
            // GameObject.Find returns only active objects, so an inactive panel can't be named in
            // show, select or slide.
            throw new ArgumentException("no active object at " + path);
        }
        return found;
    }

    /// <summary>
    /// Prints depth first, each level indented two spaces more than its parent, with the values of
    /// whichever listed components the object has.
    /// </summary>
    static void Show(GameObject[] objects, string indent)
    {
        foreach (GameObject go in objects)
        {
            string line = indent + go.name + (go.activeSelf ? "" : " (inactive)");
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Slider slider = go.GetComponent<Slider>();
            if (text != null)
            {
                line += " text=\"" + text.text + "\"";
            }
            if (image != null)
            {
                line += " fill=" + image.fillAmount + " sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " color=" + image.color;
            }
            if (slider != null)
            {
                line += " value=" + slider.value;
            }
            FPSPlayer player = go.GetComponent<FPSPlayer>();
            WeaponBehavior weapon = go.GetComponent<WeaponBehavior>();
            CameraControl cameraControl = go.GetComponent<CameraControl>();
            Animator animator = go.GetComponent<Animator>();
            AudioSource audio = go.GetComponent<AudioSource>();
            Vector3 scale = go.transform.localScale;
            if (player != null)
            {
                line += " hitPoints=" + player.hitPoints + " hungerPoints=" + player.hungerPoints + " thirstPoints=" + player.thirstPoints;
            }
            if (weapon != null)
            {
                line += " haveWeapon=" + weapon.haveWeapon;
            }
            if (cameraControl != null)
            {
                line += " thirdPersonActive=" + cameraControl.thirdPersonActive;
            }
            if (animator != null && animator.state != null)
            {
                line += " state=" + animator.state;
            }
            if (audio != null)
            {
                line += " playing=" + audio.isPlaying + " volume=" + audio.volume;
            }
            if (scale.x != 1f || scale.y != 1f || scale.z != 1f)
            {
                line += " scale=(" + scale.x + ", " + scale.y + ", " + scale.z + ")";
            }
            Console.WriteLine(line);
            Show(Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject).ToArray(), indent + "  ");
        }
    }
}
