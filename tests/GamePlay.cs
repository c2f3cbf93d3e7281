/*
 * Base for the xunit tests: it points PlayerPrefs at a file in the temp folder, registers the
 * GamePlay scene and an empty MainMenu, and on each construction clears the prefs and resets the
 * static counters and flags that would otherwise carry over between tests. Load saves the mission
 * and inventory before building the scene, runs one frame and finds the GameController; the
 * helpers read inventory slots, select objects as a click would and capture console output. Tests
 * run one at a time because this state is static.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the GamePlay scene as the host does, with PlayerPrefs and the statics afresh for each test.
/// </summary>
public abstract class GamePlay
{
    protected GameController game;

    static GamePlay()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "gameplay-tests", "PlayerPrefs.txt"));
        SceneManager.AddScene("GamePlay", GamePlayScene.Build);
        // Builds nothing, so loading MainMenu only empties the scene; tests take a missing
        // GameController as the sign that the main menu was reached.
        SceneManager.AddScene("MainMenu", () => { });
    }

    protected GamePlay()
    {
        PlayerPrefs.DeleteAll();
        // Tests that need the tutorial delete this key again before Load.
        PlayerPrefs.SetString("Tutorial2", "Done");
        GameController.AppleCount = 0;
        GameController.coconucount = 0;
        GameController.pickupitemflag = false;
        GameController.automoveflag = false;
        TreeCut.countaxe = 0;
        StoneCut.pickaxecount = 0;
        CharacterDamage.bowcountattack = 0;
        CharacterDamage.knifecountattack = 0;
        Time.timeScale = 1f;
        Advertisement.ready = true;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        LoadPlayAreaADs.toogle = true;
    }

    /// <summary>
    /// Loads the scene at the mission; stacks, given as name and amount pairs, are the saved inventory.
    /// </summary>
    protected void Load(int mission, params object[] stacks)
    {
        PlayerPrefs.SetInt("Mission", mission);
        if (stacks.Length > 0)
        {
            ItemDataBaseList items = Resources.Load<ItemDataBaseList>("ItemDatabase");
            // stacks are read in pairs: Load(5, "Wood", 5, "Stone", 4) saves Wood 5 and Stone 4
            // with their database ID and description. An odd count drops the last name, and a name
            // missing from ItemDatabase throws.
            PlayerPrefs.SetString("DataInventory", JsonHelper.ToJson(Enumerable.Range(0, stacks.Length / 2).Select(i =>
            {
                Item item = items.itemList.Find(it => it.itemName == (string)stacks[2 * i]);
                return new Item { itemName = item.itemName, itemID = item.itemID, itemDesc = item.itemDesc, itemValue = (int)stacks[2 * i + 1] };
            }).ToArray()));
        }
        SceneManager.LoadScene("GamePlay");
        Engine.Frame();
        game = UnityEngine.Object.FindObjectOfType<GameController>();
    }

    protected static int[] Stacks(string name)
    {
        // The canvas's first child holds the inventory; inactive slots are included, so a closed
        // inventory still counts, and Count sums every stack of one name.
        return GameObject.FindGameObjectWithTag("Canvas").transform.GetChild(0).GetComponentsInChildren<ItemOnObject>(true)
            .Where(s => s.item.itemName == name).Select(s => s.item.itemValue).ToArray();
    }

    protected static int Count(string name)
    {
        return Stacks(name).Sum();
    }

    protected static void Select(string path)
    {
        // Find sees only active objects, so the panel holding the path must be open first; a path
        // that is not found passes null, on which the stub's SetSelectedGameObject throws.
        EventSystem.current.SetSelectedGameObject(GameObject.Find(path));
    }

    protected bool Notice(int index)
    {
        return game.ItemCraftNotificationdlg.activeSelf && game.ItemCraftNotificationdlg.transform.GetChild(index).gameObject.activeSelf;
    }

    protected static FPSPlayer Fps
    {
        get { return GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>(); }
    }

    protected static WeaponBehavior Weapon(string name)
    {
        return GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<WeaponBehavior>(true).First(w => w.name == name);
    }

    protected static float Wear(int index)
    {
        return GameObject.Find("Button-Fire").transform.GetChild(index).GetChild(0).GetComponent<Image>().fillAmount;
    }

    protected void Use(string stack, string type)
    {
        Select(stack);
        game.HandleConsumeItems(type);
        Engine.Frame();
    }

    protected void Craft(string recipe)
    {
        game.CraftPanelActive();
        Select("CraftDlg/Recipes/" + recipe);
        // Same order as a player: open the panel, select the recipe button, choose the recipe,
        // then craft.
        game.CraftItemDesicion(recipe);
        game.CraftingItems();
        Engine.Frame();
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so that an action that throws does not leave later tests writing
            // into this buffer.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
