/*
 * Builds the GamePlay hierarchy in code when the scene loads. It makes the sound, event and game
 * objects, and the Canvas with its inventory, craft, tab, notice, pause and task panels. It then
 * makes the HUD, the missions, the player with its weapons and models, and the ground items. Make
 * parents an object and sets its active state, and Add also puts one component on it. Many objects
 * are stored straight into GameController's fields as they are made, while Inventory and other
 * lookups reach objects by tag or child index, so the order of the calls under each parent fixes
 * those indexes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The GamePlay scene, built in C# in place of Unity's scene file, in its plainest form: the objects,
/// components and children that the scripts look up, index or bind, with GameController's inspector
/// fields set.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// The first thirteen children of Recipes, and the Detail objects under Details, are made in
    /// this order, so a recipe's index is the same in both.
    /// </summary>
    static readonly string[] Recipes = { "Axe", "PickAxe", "Knife", "StorageBox", "Shelter", "Campfire", "Rope", "WoodBoard", "Bow", "TanningRack", "ThickClothes", "Clothes", "Boat" };
    /// <summary>
    /// Weapon children of the player and of Button-Fire are made in this order: Hands 0, Knife 1,
    /// Bow 2, Axe 3, PickAxe 4.
    /// </summary>
    static readonly string[] Weapons = { "Hands", "Knife", "Bow", "Axe", "PickAxe" };

    /// <summary>
    /// A null parent leaves the object at the top of the scene, where Engine.Roots and the show
    /// command start.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// An object whose child at index holds its highlight, as tabs, recipe buttons and help entries have.
    /// </summary>
    static GameObject Highlighted(string name, Transform parent, int index = 0)
    {
        // For index 0 the only child is an inactive "Highlight". For index 1 an active "Icon"
        // comes first, then the inactive "Highlight" at child 1.
        GameObject go = Make(name, parent);
        for (int i = 0; i <= index; i++)
        {
            Make(i == index ? "Highlight" : "Icon", go.transform, i != index);
        }
        return go;
    }

    /// <summary>
    /// A parent of ground items tagged tag, one at each x position.
    /// </summary>
    static GameObject GroundItems(string name, string tag, params float[] positions)
    {
        // Each item is named and tagged with tag and placed at (x, 0, x/2), so 40 gives (40, 0,
        // 20).
        GameObject parent = Make(name, null);
        foreach (float x in positions)
        {
            GameObject item = Make(tag, parent.transform);
            item.tag = tag;
            item.transform.position = new Vector3(x, 0f, x / 2f);
        }
        return parent;
    }

    public static void Build()
    {
        // This object gives EventSystem.current, which the host's select command sets.
        Add<EventSystem>("EventSystem", null);
        SoundManager sound = Add<SoundManager>("SoundManager", null);
        // The music source sits on SoundManager itself, and the three other sounds on its
        // children.
        sound.audio_source = sound.gameObject.AddComponent<AudioSource>();
        sound.button_source = Add<AudioSource>("ButtonSound", sound.transform);
        sound.eating_source = Add<AudioSource>("EatingSound", sound.transform);
        sound.drinking_source = Add<AudioSource>("DrinkingSound", sound.transform);
        GameController game = Add<GameController>("GameController", null);

        // The Canvas tag's children 0 to 3 are the inventory, an unused panel, the craft panel and the tabs.
        GameObject canvas = Make("Canvas", null);
        canvas.tag = "Canvas";
        // The inventory is Canvas child 0 and starts inactive, that is, closed.
        Inventory inventory = Add<Inventory>("Inventory", canvas.transform, false);
        inventory.gameObject.AddComponent<Image>();
        // 4 by 5 gives the 20 slots made below; addItemToSlot fills the first empty one in this
        // order.
        inventory.width = 4;
        inventory.height = 5;
        inventory.itemDatabase = Resources.Load<ItemDataBaseList>("ItemDatabase");
        game.addit = inventory;
        game.CharacterImage = Add<Image>("CharacterImage", inventory.transform);
        // Slots is the inventory's child 1, after CharacterImage, which is the index Inventory
        // reads its slots from.
        GameObject slots = Make("Slots", inventory.transform);
        for (int i = 0; i < inventory.width * inventory.height; i++)
        {
            Make("Slot " + i, slots.transform);
        }
        Make("Close", inventory.transform);
        Make("ItemDetail", inventory.transform, false);
        Make("ItemActions", inventory.transform, false);
        // Panel is Canvas child 1, so CraftDlg becomes child 2 and Tabs child 3.
        Make("Panel", canvas.transform);

        game.CraftDlg = Make("CraftDlg", canvas.transform, false);
        Add<Image>("Background", game.CraftDlg.transform);
        // Under Recipes, the 13 recipes take children 0 to 12, then Title 13, Details 14,
        // CraftItemButton 15 and ItemAvail 16.
        GameObject recipes = Make("Recipes", game.CraftDlg.transform);
        foreach (string recipe in Recipes)
        {
            Highlighted(recipe, recipes.transform);
        }
        Make("Title", recipes.transform);
        GameObject details = Make("Details", recipes.transform);
        foreach (string recipe in Recipes)
        {
            Make(recipe + "Detail", details.transform, false);
        }
        Add<Image>("CraftItemButton", recipes.transform);
        GameObject avail = Make("ItemAvail", recipes.transform);
        // Four availability labels are made, at ItemAvail 0 to 3.
        game.ItemAvail = new Text[4];
        for (int i = 0; i < game.ItemAvail.Length; i++)
        {
            game.ItemAvail[i] = Add<Text>("ItemAvail " + i, avail.transform);
        }

        GameObject tabs = Make("Tabs", canvas.transform, false);
        // InappDialoug is Tabs' child 0, which puts CraftTab at 1, ShopTab at 2 and InventoryTab
        // at 3.
        game.InappDialoug = Add<Image>("InappDialoug", tabs.transform, false).gameObject;
        Highlighted("CraftTab", tabs.transform);
        Highlighted("ShopTab", tabs.transform);
        Highlighted("InventoryTab", tabs.transform);

        game.ItemCraftNotificationdlg = Make("ItemCraftNotificationdlg", canvas.transform, false);
        // There are eight notices at child indexes 0 to 7, all inactive, in this order.
        foreach (string notice in new[] { "MissingMaterials", "ToolOwned", "AlreadyBuilt", "Crafted", "Notice4", "Notice5", "ClothesTooEarly", "FreeText" })
        {
            Make(notice, game.ItemCraftNotificationdlg.transform, false);
        }
        // Child 7 is FreeText, so the notice text is a label inside that notice.
        game.NotifcationText = Add<Text>("NotifcationText", game.ItemCraftNotificationdlg.transform.GetChild(7));

        game.StoryPannel = Make("StoryPannel", canvas.transform);
        game.StoryPannelText = Add<Text>("StoryPannelText", game.StoryPannel.transform);
        game.PasueDlg = Make("PasueDlg", canvas.transform, false);
        game.Volumeslider = Add<Slider>("Volume", game.PasueDlg.transform);
        game.ControlHandler = Add<Slider>("Control", game.PasueDlg.transform);
        game.dropdwn = Add<Dropdown>("Quality", game.PasueDlg.transform);
        // One child per quality level, index 0 to 5, named with its index and level.
        string[] levels = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        for (int i = 0; i < levels.Length; i++)
        {
            Make("Item " + i + ": " + levels[i], game.dropdwn.transform);
        }

        game.TaskDlg = Add<Image>("TaskDlg", canvas.transform, false).gameObject;
        // Mission and DailyTask tabs each have their highlight at child 0.
        GameObject taskTabs = Make("Tabs", game.TaskDlg.transform);
        Highlighted("Mission", taskTabs.transform);
        Highlighted("DailyTask", taskTabs.transform);
        GameObject help = Make("Help", game.TaskDlg.transform);
        foreach (string entry in new[] { "Mission", "Apple", "Coconut", "Fiber", "Metal", "Stone", "Wood" })
        {
            // Each help entry has an active Icon at child 0 and its Highlight at child 1.
            Highlighted(entry, help.transform, 1);
        }
        game.TaskTextDescription = Add<Text>("TaskTextDescription", Make("Description", game.TaskDlg.transform).transform);
        game.HelpDialoug = Make("HelpDialoug", canvas.transform, false);
        game.HelpImage = Add<Image>("HelpImage", game.HelpDialoug.transform);
        game.HelpText = Add<Text>("HelpText", game.HelpDialoug.transform);
        game.TaskDoneDlg = Make("TaskDoneDlg", canvas.transform, false);
        game.RateUsDialoug = Make("RateUsDialoug", canvas.transform, false);
        game.RateusFill = Add<Image>("RateusFill", game.RateUsDialoug.transform);
        game.Fadebackground = Make("Fadebackground", canvas.transform, false);
        game.LoadingImage = Add<Image>("LoadingImage", canvas.transform, false);
        game.LoadingFill = Add<Image>("LoadingFill", game.LoadingImage.transform);
        game.HintTextLoading = Add<Text>("HintTextLoading", game.LoadingImage.transform);

        // The HUD canvas.
        game.Canvess = Make("Canvess", null);
        game.MissionTextButton = Add<Text>("MissionTextButton", game.Canvess.transform);
        game.MissionTextDescription = Add<Text>("MissionTextDescription", game.Canvess.transform);
        game.AutoImage = Add<Image>("AutoImage", game.Canvess.transform);
        // Each weapon under Button-Fire gets a child named "Wear" holding an Image.
        GameObject fire = Make("Button-Fire", game.Canvess.transform);
        foreach (string weapon in Weapons)
        {
            Add<Image>("Wear", Make(weapon, fire.transform).transform);
        }
        game.MiniMapArrowTutorial = Make("MiniMapArrowTutorial", game.Canvess.transform, false);
        game.JumpArrowTutorial = Make("JumpArrowTutorial", game.Canvess.transform, false);
        game.InvArrowTutorial = Make("InvArrowTutorial", game.Canvess.transform, false);
        game.ConArrowTutorial = Make("ConArrowTutorial", game.Canvess.transform, false);
        string[] buttons = { "MiniMap - BackGround", "Button-Inventory", "Button-Craft", "Button-Task", "Button-Jump", "Button-PickUp" };
        // Six HUD buttons, in this order, each starting with its TutorialHandler disabled.
        game.tutorialButtons = new GameObject[buttons.Length];
        for (int i = 0; i < buttons.Length; i++)
        {
            game.tutorialButtons[i] = Make(buttons[i], game.Canvess.transform);
            game.tutorialButtons[i].AddComponent<TutorialHandler>().enabled = false;
        }
        // The SideBar Animator object holds Buttons at child 0 and Toggle, with its Arrow, at
        // child 1.
        game.OpenBar = Add<Animator>("SideBar", game.Canvess.transform);
        Make("Buttons", game.OpenBar.transform);
        Make("Arrow", Make("Toggle", game.OpenBar.transform).transform);

        // One child for each mission: its start point, and its end object, inactive.
        game.Missions = Make("Missions", null).transform;
        // There are 28 missions, each inactive. Mission i has its StartPoint at x = i * 10, so
        // mission 3's is at (30, 0, 0), and an inactive EndObject at child 1.
        for (int i = 0; i < 28; i++)
        {
            GameObject mission = Make("Mission " + i, game.Missions, false);
            Make("StartPoint", mission.transform).transform.position = new Vector3(i * 10f, 0f, 0f);
            Make("EndObject", mission.transform, false);
        }
        // Mission 3's EndObject gets a disabled AudioSource named Sound.
        Add<AudioSource>("Sound", game.Missions.GetChild(3).GetChild(1)).enabled = false;

        GameObject player = Make("Player", null);
        player.tag = "Player";
        player.AddComponent<FPSPlayer>();
        // PlayerInventory gets the inventory object, whose saved items its Awake puts in the
        // slots.
        player.AddComponent<PlayerInventory>().inventory = inventory.gameObject;
        game.obj = player.AddComponent<PlayerWeapons>();
        foreach (string weapon in Weapons)
        {
            // Only the Hands weapon starts active.
            Add<WeaponBehavior>(weapon, player.transform, weapon == "Hands");
        }
        game.PlayerObj = Make("PlayerObj", null, false);
        // Four models under the inactive PlayerObj, with only Model 1 active.
        game.PlayerModels = new GameObject[4];
        for (int i = 0; i < game.PlayerModels.Length; i++)
        {
            game.PlayerModels[i] = Make("Model " + (i + 1), game.PlayerObj.transform, i == 0);
        }

        game.Env = Make("Env", null, false);
        game.Campfire = Make("Campfire", null, false);
        game.StorageBox = Make("StorageBox", null, false);
        game.TanningRack = Make("TanningRack", null, false);
        game.Boat = Make("Boat", null, false);
        game.Shelter = Make("Shelter", null, false);
        game.AudioBirdVoice = Make("AudioBirdVoice", null, false);
        game.ChangeMode = Add<CameraControl>("CameraControl", null);
        // This makes four wood items, two stones and two fibers.
        game.WoodsParent = GroundItems("WoodsParent", "Wood", 40f, 5f, 25f, 12f);
        game.StonesParent = GroundItems("StonesParent", "Stone", 8f, 30f);
        game.FibersParent = GroundItems("FibersParent", "Fiber", 15f, 3f);
    }
}
