/*
 * Exercises crafting, inventory, mission, tool-wear, rating-prompt, video and save rules through
 * the GamePlay base. Load sets a mission and seeds name/count stacks, Craft and Use drive the
 * game, and Count, Stacks, Notice and Wear read results back. Each test calls Load before driving
 * the game, and several reload midway so later steps start from a chosen mission and inventory
 * while PlayerPrefs keys set earlier stay in place. Engine.Frame and Engine.Run advance time so
 * delayed effects, such as the mission step after a craft, can be asserted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: recipes, taking items across stacks, consuming, a full inventory,
/// mission completion, tool breakage, the rating prompt, video notices and the saved inventory.
/// </summary>
public class RuleTests : GamePlay
{
    /// <summary>
    /// Turns a string such as "Wood:5 Stone:3" into the flat array {"Wood", 5, "Stone", 3} that
    /// Load takes; a token without a colon or with a non-numeric count throws.
    /// </summary>
    static object[] Materials(string materials)
    {
        return materials.Split(' ').SelectMany(m => new object[] { m.Split(':')[0], int.Parse(m.Split(':')[1]) }).ToArray();
    }

    /// <summary>
    /// Below its mission a recipe shows the free-text notice, without materials the missing-materials
    /// notice; with them it takes them and makes the tool, structure or item, and a tool or structure
    /// already had shows its notice. Some recipes end their mission.
    /// </summary>
    [Theory]
    [InlineData("Axe", 5, "AxeHave", 1, 0, "Wood:5 Stone:3 Fiber:2")]
    [InlineData("PickAxe", 6, "PickAxeHave", 1, 0, "Wood:3 Stone:5 Fiber:2")]
    [InlineData("Knife", 13, "KnifeHave", 1, 0, "Wood:2 Metal:2 Fiber:2")]
    [InlineData("Bow", 17, "BowHave", 1, 0, "Wood:10 Rope:5 Metal:5")]
    [InlineData("StorageBox", 11, "Storagebox", 2, 1, "Wood:10 Rope:5 Fiber:5")]
    [InlineData("Shelter", 14, "Shelter", 2, 1, "Wood:10 Rope:10 Fiber:10 Rawhide:4")]
    [InlineData("Campfire", 12, "Campfire", 2, 1, "Wood:10 Rope:3 Metal:5 Stone:10")]
    [InlineData("TanningRack", 18, "Tanningrack", 2, 0, "Wood:3 Stone:5 Fiber:2")]
    [InlineData("Boat", 0, "Boat", 2, 0, "WoodBoard:200 Rope:100 Thickclothes:30 Screw:100")]
    [InlineData("Rope", 9, "Rope", 0, 0, "Fiber:3")]
    [InlineData("ThickClothes", 21, "Thickclothes", 0, 0, "Leather:3 Fiber:2")]
    [InlineData("WoodBoard", 27, "WoodBoard", 0, 0, "Wood:5")]
    public void RecipeGates(string recipe, int mission, string made, int ownedNotice, int advances, string materials)
    {
        // stacks[0] and stacks[1] are the first material's name and count, which the later asserts
        // use to check whether materials were kept.
        object[] stacks = Materials(materials);
        // Boat runs at mission 0, so it has no lower mission to try first.
        if (mission > 0)
        {
            // One mission early with every material present: the craft is refused with notice 7
            // and the first material is left untouched.
            Load(mission - 1, stacks);
            Craft(recipe);
            Assert.True(Notice(7));
            Assert.Equal(stacks[1], Count((string)stacks[0]));
        }
        // Clears the saved inventory so the empty-handed Load that follows starts with no
        // materials.
        PlayerPrefs.DeleteKey("DataInventory");
        Load(mission);
        Craft(recipe);
        Assert.True(Notice(0));
        Load(mission, stacks);
        Craft(recipe);
        // Load gave exactly the recipe amounts, so a successful craft leaves every listed material
        // at zero.
        Assert.All(materials.Split(' '), m => Assert.Equal(0, Count(m.Split(':')[0])));
        // When ownedNotice is 0 the result lands in the inventory as one item, e.g. one "Rope";
        // otherwise a PlayerPrefs key named by made is set, e.g. "AxeHave".
        Assert.True(ownedNotice == 0 ? Count(made) == 1 : PlayerPrefs.HasKey(made));
        Engine.Run(1.8f);
        // For example, StorageBox at mission 11 has advances 1, so the mission must read 12; a
        // single Rope at mission 9 moves nothing.
        Assert.Equal(mission + advances, PlayerPrefs.GetInt("Mission"));
        Load(mission, stacks);
        Craft(recipe);
        // A second craft uses the materials again for inventory items, but an owned tool or
        // structure is refused with its materials kept and its notice shown.
        Assert.Equal(ownedNotice == 0 ? 0 : (int)stacks[1], Count((string)stacks[0]));
        Assert.True(ownedNotice == 0 || Notice(ownedNotice));
    }

    [Fact]
    public void ClothesCheckMaterialsBeforeTheMission()
    {
        object[] stacks = { "Leather", 10, "Fiber", 20, "Thickclothes", 20 };
        // At mission 20 with nothing in hand the craft gives notice 0.
        Load(20);
        Craft("Clothes");
        Assert.True(Notice(0));
        // At 20 with materials the craft gives notice 6 and takes no Leather.
        Load(20, stacks);
        Craft("Clothes");
        Assert.True(Notice(6));
        Assert.Equal(10, Count("Leather"));
        // At 22 the first craft sets only "Clothes1" and moves the mission to 23; the craft at 23
        // then sets "Clothes".
        Load(22, stacks);
        Craft("Clothes");
        Assert.True(PlayerPrefs.HasKey("Clothes1") && !PlayerPrefs.HasKey("Clothes"));
        Engine.Run(1.8f);
        Assert.Equal(23, PlayerPrefs.GetInt("Mission"));
        Load(23, stacks);
        Craft("Clothes");
        Assert.True(PlayerPrefs.HasKey("Clothes"));
        // At 24 the third player model is active and a further craft gives notice 2.
        Load(24, stacks);
        Assert.True(game.PlayerModels[2].activeSelf);
        Craft("Clothes");
        Assert.True(Notice(2));
    }

    [Fact]
    public void FifthRopeEndsMissionNine()
    {
        // Four ropes plus fiber for one more: the fifth rope ends mission 9 and opens the
        // task-done dialog.
        Load(9, "Rope", 4, "Fiber", 3);
        Craft("Rope");
        Engine.Run(1.8f);
        Assert.Equal(5, Count("Rope"));
        Assert.Equal(10, PlayerPrefs.GetInt("Mission"));
        Assert.True(game.TaskDoneDlg.activeSelf);
        // The failed Axe craft and a sixth rope must still leave the mission one step on, at 10,
        // not 11.
        Load(9, "Rope", 4, "Fiber", 6);
        Craft("Axe");
        Craft("Rope");
        Craft("Rope");
        Engine.Run(1.8f);
        Assert.Equal(10, PlayerPrefs.GetInt("Mission"));
    }

    [Fact]
    public void ItemsAreTakenAcrossStacksInSlotOrder()
    {
        // Taking 5 from stacks 3, 4, 2 empties the first and takes 2 from the second, so the
        // non-empty stacks read 2 and 2.
        Load(5, "Wood", 3, "Wood", 4, "Wood", 2);
        game.HandleInventoryToCraftThings(new[] { "Wood" }, new[] { 5 });
        Engine.Frame();
        Assert.Equal(new[] { 2, 2 }, Stacks("Wood"));
    }

    [Fact]
    public void ConsumingAtTwoOrBelowDropsToZero()
    {
        Load(5, "Apple", 2, "Coconut", 2, "CookedMeat", 2);
        game.ActiveInventoryDlg();
        // With hunger at 2 or below, consuming sets it to zero and leaves the apple count at 2.
        Fps.hungerPoints = 2f;
        Use("Slot 0/Apple", "Consume");
        Assert.Equal(0f, Fps.hungerPoints);
        Assert.Equal(2, Count("Apple"));
        // At hunger zero the apple is used: hit points go 90 to 95 and one apple is gone.
        Fps.hitPoints = 90f;
        Use("Slot 0/Apple", "Consume");
        Assert.Equal(1, Count("Apple"));
        Assert.Equal(95f, Fps.hitPoints);
        Fps.thirstPoints = 2f;
        Use("Slot 1/Coconut", "Consume");
        Assert.Equal(0f, Fps.thirstPoints);
        Assert.Equal(2, Count("Coconut"));
        // Cooked meat takes hunger 60 to 10 and thirst 30 to 10, raises hit points 40 to 90, and
        // uses one piece.
        Fps.hungerPoints = 60f;
        Fps.thirstPoints = 30f;
        Fps.hitPoints = 40f;
        Use("Slot 2/CookedMeat", "Consume");
        Assert.Equal(new[] { 10f, 10f, 90f }, new[] { Fps.hungerPoints, Fps.thirstPoints, Fps.hitPoints });
        Assert.Equal(1, Count("CookedMeat"));
    }

    [Fact]
    public void FullInventoryTakesOnlyStacks()
    {
        // Nineteen Wood stacks plus one Stone fill twenty slots.
        Load(5, Enumerable.Range(0, 19).SelectMany(i => new object[] { "Wood", 1 }).Concat(new object[] { "Stone", 1 }).ToArray());
        game.additeminventory(36, 1);
        Assert.True(Notice(7));
        Assert.Equal(0, Count("Apple"));
        // A full inventory still adds to an existing stack: 19 Wood plus 2 gives 21.
        game.additeminventory(45, 2);
        Assert.Equal(21, Count("Wood"));
        game.ActiveInventoryDlg();
        // Deleting the Stone frees a slot, so the refused Apple now fits.
        Use("Slot 19/Stone", "Delete");
        game.additeminventory(36, 1);
        Assert.Equal(1, Count("Apple"));
    }

    [Fact]
    public void MissionCompletesOncePerLoad()
    {
        Load(2, "Apple", 10);
        GameController.AppleCount = 10;
        Engine.Frame();
        // A second goal met on the next frame must not advance mission 3 again.
        GameController.coconucount = 4;
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
        Assert.Equal(4, GameController.coconucount);
        Load(17);
        // At mission 17 the counter alone does not complete it; with "BowHave" set and a reload it
        // advances to 18.
        PlayerPrefs.SetInt("AllCounter", 5);
        Engine.Frame();
        Assert.Equal(17, PlayerPrefs.GetInt("Mission"));
        PlayerPrefs.SetString("BowHave", "Yes");
        Load(17);
        Engine.Frame();
        Assert.Equal(18, PlayerPrefs.GetInt("Mission"));
    }

    [Fact]
    public void KnifeBreaksTheFrameAfterTheBow()
    {
        PlayerPrefs.SetString("PickAxeHave", "Yes");
        PlayerPrefs.SetString("BowHave", "Yes");
        PlayerPrefs.SetInt("BowCount", 1);
        PlayerPrefs.SetString("KnifeHave", "Yes");
        Load(19);
        // With "BowCount" at 1 the second tool's wear reads 0.75, the others 1.
        Assert.Equal(new[] { 1f, 0.75f, 1f }, new[] { Wear(1), Wear(2), Wear(4) });
        StoneCut.pickaxecount = 5;
        CharacterDamage.bowcountattack = 4;
        CharacterDamage.knifecountattack = 3;
        // The first frame breaks the pickaxe and bow but not the knife; the knife breaks on the
        // next frame.
        Engine.Frame();
        Assert.Equal(new[] { "No", "No", "Yes" }, new[] { "PickAxeHave", "BowHave", "KnifeHave" }.Select(k => PlayerPrefs.GetString(k)));
        Assert.True(Weapon("Knife").haveWeapon && !Weapon("Bow").haveWeapon && !Weapon("PickAxe").haveWeapon);
        Engine.Frame();
        Assert.Equal("No", PlayerPrefs.GetString("KnifeHave"));
        Assert.False(Weapon("Knife").haveWeapon);
    }

    [Theory]
    [InlineData(7, false, false)]
    [InlineData(4, false, false)]
    [InlineData(6, true, false)]
    [InlineData(6, false, true)]
    public void RatingPromptOnEvenMissionsFromFive(int mission, bool rated, bool shown)
    {
        if (rated)
        {
            PlayerPrefs.SetString("RateUS", "Yes");
        }
        Load(mission);
        // Only an unrated even mission from five up, here 6, shows the prompt; once closed it
        // stays closed on the next frame.
        game.TaskDoneDlg.SetActive(true);
        Engine.Frame();
        Assert.Equal(shown, game.RateUsDialoug.activeSelf);
        game.RateUsDialoug.SetActive(false);
        Engine.Frame();
        Assert.False(game.RateUsDialoug.activeSelf);
    }

    [Fact]
    public void VideoNeedsAVideoAndTheInternet()
    {
        Load(5);
        Fps.hungerPoints = 50f;
        // Each failed path leaves hunger at 50: no ad ready, the toggle off, and no reachability
        // all show a notice instead.
        Advertisement.ready = false;
        game.WatchVideoAdded("Hunger");
        Assert.True(Notice(7));
        Assert.Equal("Video Not Available", game.NotifcationText.text);
        Advertisement.ready = true;
        LoadPlayAreaADs.toogle = false;
        game.WatchVideoAdded("Hunger");
        Assert.Equal("Internet is Not Available at this moments", game.NotifcationText.text);
        LoadPlayAreaADs.toogle = true;
        // Clearing the text shows that the unreachable-network case writes the message itself.
        game.NotifcationText.text = "";
        Application.internetReachability = NetworkReachability.NotReachable;
        game.WatchVideoAdded("Hunger");
        Assert.Equal("Internet is Not Available at this moments", game.NotifcationText.text);
        Assert.Equal(50f, Fps.hungerPoints);
    }

    [Fact]
    public void InventoryOutlivesTheReload()
    {
        Load(5);
        game.additeminventory(45, 3);
        game.additeminventory(38, 2);
        // Ending the mission reloads the scene within 3 seconds; a new GameController must still
        // see the 3 and 2 items added.
        game.EndResultNextMission();
        Engine.Run(3f);
        Assert.NotSame(game, Object.FindObjectOfType<GameController>());
        Assert.Equal(new[] { 3, 2 }, new[] { Count("Wood"), Count("Fiber") });
    }
}
