/*
 * xunit tests of GameController's jobs: each test loads the GamePlay scene at a mission through
 * GamePlay.Load, calls a handler as a button would, moves time on with Engine.Frame or Engine.Run,
 * and checks the scene's objects, PlayerPrefs and the inventory. Handlers that act on a clicked
 * object get it through Select first. Some tests load twice; PlayerPrefs are kept between those
 * two loads, while the base constructor clears them only between tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job that GameController offers, started as the game starts it.
/// </summary>
public class JobTests : GamePlay
{
    [Fact]
    public void LoadRestoresTheSavedGame()
    {
        // Every setting is saved before Load, as a previous session would leave it, and each
        // assertion below checks that one of them was applied.
        PlayerPrefs.DeleteKey("Tutorial2");
        PlayerPrefs.SetString("Mode", "First");
        PlayerPrefs.SetString("Shelter", "Done");
        PlayerPrefs.SetString("AxeHave", "Yes");
        PlayerPrefs.SetInt("AxeCount", 2);
        // sound 1 is the off setting, as SoundControl("Off") stores 1, so the music must not be
        // playing after the load.
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.SetString("PickItemMode", "Auto");
        Load(6);
        Assert.False(game.ChangeMode.thirdPersonActive);
        Assert.True(game.Missions.GetChild(6).gameObject.activeSelf);
        Assert.Equal(60f, game.PlayerObj.transform.position.x);
        Assert.True(game.PlayerModels[1].activeSelf && !game.PlayerModels[0].activeSelf);
        Assert.True(game.Shelter.activeSelf && !game.Campfire.activeSelf);
        Assert.True(Weapon("Axe").haveWeapon);
        // AxeCount 2 is expected to show as 0.6 on the fourth wear bar.
        Assert.Equal(0.6f, Wear(3), 3);
        Assert.Equal(1, Count("Apple"));
        Assert.False(SoundManager.Instance.audio_source.isPlaying);
        Assert.Equal(Color.green, game.AutoImage.color);
    }

    [Fact]
    public void MissionTaskTextFollowsTheMission()
    {
        Load(5);
        Assert.Equal("Craft Stone Axe and cut 3 Trees.", game.MissionTextButton.text);
        Assert.StartsWith("Stone axe is used", game.MissionTextDescription.text);
        Assert.Equal(game.MissionTextDescription.text, game.StoryPannelText.text);
    }

    [Fact]
    public void TabsFollowTheOpenPanel()
    {
        Load(5);
        // The tabs are the fourth child of the inventory panel's parent; each tab's first child is
        // its highlight, and only the open panel's tab keeps it: inventory tab 3, craft tab 1,
        // shop tab 2.
        Transform tabs = game.InventoryPannel.transform.parent.GetChild(3);
        game.ActiveInventoryDlg();
        Engine.Frame();
        Assert.True(tabs.GetChild(3).GetChild(0).gameObject.activeSelf);
        game.CraftPanelActive();
        Engine.Frame();
        Assert.True(tabs.GetChild(1).GetChild(0).gameObject.activeSelf);
        Assert.False(tabs.GetChild(3).GetChild(0).gameObject.activeSelf);
        game.InAppHandler("Open");
        Engine.Frame();
        Assert.True(tabs.GetChild(2).GetChild(0).gameObject.activeSelf);
        Assert.False(tabs.GetChild(1).GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void MissionsCompleteOnTheirCounts()
    {
        // With 12 apples saved and AppleCount set to 10, two frames are expected to take 10
        // apples, leaving 2, move Mission to 3 and show mission 2's second child as done.
        Load(2, "Apple", 12);
        GameController.AppleCount = 10;
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(2, Count("Apple"));
        Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
        Assert.True(game.Missions.GetChild(2).GetChild(1).gameObject.activeSelf);
        Load(13);
        // Mission 13 is instead completed by AllCounter reaching 2; it moves Mission to 14 and
        // resets the counter to 0.
        PlayerPrefs.SetInt("AllCounter", 2);
        Engine.Frame();
        Assert.True(game.TaskDoneDlg.activeSelf);
        Assert.Equal(14, PlayerPrefs.GetInt("Mission"));
        Assert.Equal(0, PlayerPrefs.GetInt("AllCounter"));
    }

    [Fact]
    public void WornOutAxeIsLost()
    {
        PlayerPrefs.SetString("AxeHave", "Yes");
        Load(8);
        // The weapon with index 3 is drawn, then countaxe 5 is expected to use up the axe within
        // one frame: the axe is lost, its prefs are cleared and the hands come back.
        game.StartCoroutine(game.obj.SelectWeapon(3, false, false));
        TreeCut.countaxe = 5;
        Engine.Frame();
        Assert.False(Weapon("Axe").haveWeapon);
        Assert.Equal("No", PlayerPrefs.GetString("AxeHave"));
        Assert.Equal(0, PlayerPrefs.GetInt("AxeCount"));
        Assert.True(Weapon("Hands").gameObject.activeSelf && !Weapon("Axe").gameObject.activeSelf);
    }

    [Fact]
    public void RatingPromptTakesStars()
    {
        Load(6);
        // At mission 6 an open task-done dialog is expected to bring up the rating prompt within a
        // frame.
        game.TaskDoneDlg.SetActive(true);
        Engine.Frame();
        Assert.True(game.RateUsDialoug.activeSelf);
        // Three of five stars fill the bar to 0.6; five stars open a URL, which the stub only
        // prints, set RateUS and close the prompt within 0.3 s.
        game.RateUsHandler(3);
        Assert.Equal(0.6f, game.RateusFill.fillAmount, 3);
        Assert.Contains("OpenURL", Output(() => game.RateUsHandler(5)));
        Assert.Equal("Yes", PlayerPrefs.GetString("RateUS"));
        Engine.Run(0.3f);
        Assert.False(game.RateUsDialoug.activeSelf);
    }

    [Fact]
    public void ControlSliderSetsTheCameraMode()
    {
        Load(5);
        // Only 0 switches to the second mode with the third-person camera: 1 and 0.5 both store
        // First.
        game.ControlHandler.value = 1f;
        game.OnControlSetting();
        Assert.Equal("First", PlayerPrefs.GetString("Mode"));
        Assert.False(game.ChangeMode.thirdPersonActive);
        game.ControlHandler.value = 0.5f;
        game.OnControlSetting();
        Assert.Equal("First", PlayerPrefs.GetString("Mode"));
        game.ControlHandler.value = 0f;
        game.OnControlSetting();
        Assert.Equal("Second", PlayerPrefs.GetString("Mode"));
        Assert.True(game.ChangeMode.thirdPersonActive);
    }

    [Fact]
    public void QualityItemSetsTheLevel()
    {
        Load(5);
        game.GernericFun("Pause");
        // The pause dialog must be open so that Find reaches the quality item; its name, "Item 3:
        // Good", is expected to give level 3.
        Select("PasueDlg/Quality/Item 3: Good");
        game.OnGraphicSetting();
        Assert.Equal(3, PlayerPrefs.GetInt("Graphic"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void SoundControlSwitchesMusicAndBirds()
    {
        Load(5);
        Assert.True(SoundManager.Instance.audio_source.isPlaying && game.AudioBirdVoice.activeSelf);
        // The stored value runs opposite to the switch: Off stores 1 and On stores 0.
        game.SoundControl("Off");
        Assert.False(SoundManager.Instance.audio_source.isPlaying || game.AudioBirdVoice.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        game.SoundControl("On");
        Assert.True(SoundManager.Instance.audio_source.isPlaying && game.AudioBirdVoice.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        game.Volumeslider.value = 0f;
        game.SoundControl("Volume");
        Assert.Equal(0f, SoundManager.Instance.audio_source.volume);
        // The default 1 makes sure a stored 0 is read, not a missing key; volume 0 is also
        // expected to hide the bird voice.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume", 1f));
        Assert.False(game.AudioBirdVoice.activeSelf);
    }

    [Fact]
    public void InventoryOpensWithThePortrait()
    {
        Load(6);
        game.ActiveInventoryDlg();
        Assert.True(game.InventoryPannel.activeSelf && game.InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf);
        // At mission 6 the portrait sprite is expected to be the one named 2.
        Assert.Equal("2", game.CharacterImage.sprite.name);
    }

    [Fact]
    public void RecipeChoiceShowsItsDetailAndMaterials()
    {
        Load(9, "Fiber", 7);
        game.CraftPanelActive();
        Assert.True(game.CraftDlg.activeSelf && !game.InventoryPannel.activeSelf);
        // The recipe is chosen as a click would: its button selected, then CraftItemDesicion with
        // its name.
        Select("CraftDlg/Recipes/Rope");
        game.CraftItemDesicion("Rope");
        Transform recipes = game.CraftDlg.transform.GetChild(1);
        Assert.True(recipes.GetChild(6).GetChild(0).gameObject.activeSelf);
        // Of the 13 children of the recipes' fifteenth child, only Rope's, index 6, shows; the
        // first material count shows the 7 saved fibers and the second is empty.
        Assert.Equal(new[] { 6 }, Enumerable.Range(0, 13).Where(i => recipes.GetChild(14).GetChild(i).gameObject.activeSelf));
        Assert.Equal("7", game.ItemAvail[0].text);
        Assert.Equal("", game.ItemAvail[1].text);
        // The counts start from zero on each call.
        game.setitemavailble();
        Assert.Equal("7", game.ItemAvail[0].text);
        game.CraftPanelDisable();
        Assert.False(game.CraftDlg.activeSelf);
    }

    [Fact]
    public void CraftingAnAxeTakesItsMaterials()
    {
        Load(5, "Wood", 5, "Stone", 4, "Fiber", 2);
        game.CraftPanelActive();
        // No recipe is selected, yet an axe is expected: it uses 5 wood, 3 stone and 2 fibers, so
        // from 5, 4 and 2 the inventory keeps 0, 1 and 0.
        game.CraftingItems();
        Engine.Frame();
        Assert.Equal(new[] { 0, 1, 0 }, new[] { Count("Wood"), Count("Stone"), Count("Fiber") });
        Assert.True(Weapon("Axe").haveWeapon);
        Assert.Equal("Yes", PlayerPrefs.GetString("AxeHave"));
        // Half a second later notice 3 shows and the craft button's fill is full; two seconds more
        // hide the notice, and the emptied wood stack is gone from the saved inventory.
        Engine.Run(0.5f);
        Assert.True(Notice(3));
        Assert.Equal(1f, GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount);
        Engine.Run(2f);
        Assert.False(game.ItemCraftNotificationdlg.activeSelf);
        Assert.DoesNotContain("Wood", PlayerPrefs.GetString("DataInventory"));
    }

    [Fact]
    public void SelectedItemsAreConsumedOrDiscarded()
    {
        Load(5, "Apple", 3, "Wood", 4);
        Fps.hungerPoints = 50f;
        game.ActiveInventoryDlg();
        // One apple takes hunger from 50 to 45 and the stack from 3 to 2, its label too; Delete
        // then removes all 4 wood at once.
        Use("Inventory/Slots/Slot 0/Apple", "Consume");
        Assert.Equal(45f, Fps.hungerPoints);
        Assert.Equal(2, Count("Apple"));
        Assert.Equal("2", GameObject.Find("Inventory/Slots/Slot 0/Apple").GetComponent<Text>().text);
        Use("Inventory/Slots/Slot 1/Wood", "Delete");
        Assert.Equal(0, Count("Wood"));
    }

    [Fact]
    public void AddedItemsStack()
    {
        Load(5);
        // Item ID 45 is expected to be wood; two adds of 3 fill one stack of 6, which is saved as
        // well.
        game.additeminventory(45, 3);
        game.additeminventory(45, 3);
        Assert.Equal(new[] { 6 }, Stacks("Wood"));
        Assert.Contains("\"itemValue\":6", PlayerPrefs.GetString("DataInventory"));
    }

    [Fact]
    public void InventoryIsSavedAndReadBack()
    {
        Load(5, "Wood", 4, "Stone", 2);
        // The saved inventory is deleted so that UpdateInventoryUser must write it again, in slot
        // order.
        PlayerPrefs.DeleteKey("DataInventory");
        game.UpdateInventoryUser();
        Item[] saved = JsonHelper.FromJson<Item>(PlayerPrefs.GetString("DataInventory"));
        Assert.Equal(new[] { "Wood", "Stone" }, saved.Select(i => i.itemName));
        Assert.Contains("Got: For tools", Output(game.ReturnInventoryData));
    }

    [Fact]
    public void NextMissionReloadsTheScene()
    {
        Load(3);
        PlayerPrefs.SetInt("Mission", 4);
        // Mission is set to 4 first, and the reload is expected to open mission 4's panel.
        game.EndResultNextMission();
        Assert.True(game.Fadebackground.activeSelf);
        // Timeline: the fade shows at once, the loading image with a hint by 1.6 s, and a new
        // controller exists one second after that.
        Engine.Run(1.6f);
        Assert.True(game.LoadingImage.gameObject.activeSelf && game.LoadingImage.sprite != null);
        Assert.StartsWith("Hint:-", game.HintTextLoading.text);
        Engine.Run(1f);
        GameController next = Object.FindObjectOfType<GameController>();
        Assert.NotSame(game, next);
        Assert.True(next.Missions.GetChild(4).gameObject.activeSelf);
        // With LastMission 25, loadscene is expected to leave GamePlay: after a second no
        // controller is left, so the empty MainMenu was loaded.
        PlayerPrefs.SetInt("LastMission", 25);
        next.loadscene();
        Engine.Run(1f);
        Assert.Null(Object.FindObjectOfType<GameController>());
    }

    [Fact]
    public void TaskDialogAndItsTabs()
    {
        Load(5);
        game.TaskDialougFun("Open");
        Assert.True(game.TaskDlg.activeSelf);
        // TaskDlg's first child holds the tabs, Mission at 0 and DailyTask at 1; MissionTaskbutton
        // is expected to highlight only the selected one.
        Transform tabs = game.TaskDlg.transform.GetChild(0);
        Select("TaskDlg/Tabs/DailyTask");
        game.MissionTaskbutton();
        Assert.True(tabs.GetChild(1).GetChild(0).gameObject.activeSelf && !tabs.GetChild(0).GetChild(0).gameObject.activeSelf);
        Select("TaskDlg/Tabs/Mission");
        game.MissionTaskbutton();
        Assert.True(tabs.GetChild(0).GetChild(0).gameObject.activeSelf && !tabs.GetChild(1).GetChild(0).gameObject.activeSelf);
        game.TaskDialougFun("Close");
        Assert.False(game.TaskDlg.activeSelf);
    }

    [Fact]
    public void HelpShowsTheChosenResource()
    {
        Load(5);
        game.TaskDialougFun("Open");
        Select("TaskDlg/Help/Apple");
        game.DetailTaskHandler();
        Select("TaskDlg/Help/Stone");
        game.DetailTaskHandler();
        // TaskDlg's second child holds the help entries, Apple at 1 and Stone at 5; choosing Stone
        // after Apple leaves only Stone's marker on and shows its picture and text.
        Transform help = game.TaskDlg.transform.GetChild(1);
        Assert.True(help.GetChild(5).GetChild(1).gameObject.activeSelf && !help.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.True(game.HelpDialoug.activeSelf);
        Assert.Equal("Stone", game.HelpImage.sprite.name);
        Assert.StartsWith("Stone!", game.HelpText.text);
    }

    [Fact]
    public void SpinRewardIsAddedOnce()
    {
        PlayerPrefs.SetInt("SpinValue", 4);
        // SpinValue 4 gives one wood at load and is deleted, so the second Load, with the same
        // prefs, adds nothing.
        Load(5);
        Assert.Equal(1, Count("Wood"));
        Assert.False(PlayerPrefs.HasKey("SpinValue"));
        Load(5);
        Assert.Equal(1, Count("Wood"));
    }

    [Fact]
    public void GeneralButtonsPauseSkipAndMoveOn()
    {
        Load(5);
        game.GernericFun("Pause");
        Assert.True(game.PasueDlg.activeSelf);
        // Time.timeScale is set to 0 by hand, so that Resume is seen setting it back to 1.
        Time.timeScale = 0f;
        game.GernericFun("Resume");
        Assert.False(game.PasueDlg.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        game.GernericFun("Skip");
        Assert.False(game.StoryPannel.activeSelf);
        // OpenTaskDone moves Mission from 5 to 6; MainMenu later leaves the scene within a second.
        game.OpenTaskDone();
        Assert.Equal(6, PlayerPrefs.GetInt("Mission"));
        Assert.True(game.TaskDoneDlg.activeSelf);
        game.GernericFun("TaskDone");
        Assert.False(game.TaskDoneDlg.activeSelf);
        Assert.True(game.Fadebackground.activeSelf);
        game.GernericFun("MainMenu");
        Engine.Run(1f);
        Assert.Null(Object.FindObjectOfType<GameController>());
    }

    [Fact]
    public void AutoPickToggles()
    {
        Load(5);
        game.AutoPickItemHandler();
        Assert.Equal("Auto", PlayerPrefs.GetString("PickItemMode"));
        Assert.Equal(Color.green, game.AutoImage.color);
        game.AutoPickItemHandler();
        // The mode is stored as spelled, "Mannual", and the button turns white again.
        Assert.Equal("Mannual", PlayerPrefs.GetString("PickItemMode"));
        Assert.Equal(Color.white, game.AutoImage.color);
    }

    [Fact]
    public void SideBarOpensAndCloses()
    {
        Load(5);
        Transform arrow = game.OpenBar.transform.GetChild(1).GetChild(0);
        // The side bar starts open: the first call plays CloseBar with the arrow's x scale at 1,
        // the second OpenBar with -1.
        game.BarController();
        Assert.Equal("CloseBar", game.OpenBar.state);
        Assert.Equal(1f, arrow.localScale.x);
        game.BarController();
        Assert.Equal("OpenBar", game.OpenBar.state);
        Assert.Equal(-1f, arrow.localScale.x);
    }

    [Fact]
    public void ShopOpensOverThePanels()
    {
        Load(5);
        game.ActiveInventoryDlg();
        game.InAppHandler("Open");
        // Opening the shop hides the inventory; closing it hides the shop and the inventory's tabs
        // as well.
        Assert.True(game.InappDialoug.activeSelf && !game.InventoryPannel.activeSelf);
        game.InAppHandler("Close");
        Assert.False(game.InappDialoug.activeSelf || game.InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void VideoGivesItsReward()
    {
        Load(5);
        Fps.hungerPoints = 50f;
        // Each reward is expected as a fixed change: hunger 50 to 30, health 95 to 100, one
        // rawhide added.
        game.WatchVideoAdded("Hunger");
        Assert.Equal(30f, Fps.hungerPoints);
        Fps.hitPoints = 95f;
        game.WatchVideoAdded("Health");
        Assert.Equal(100f, Fps.hitPoints);
        game.WatchVideoAdded("Rawhide");
        Assert.Equal(1, Count("Rawhide"));
    }

    [Fact]
    public void PurchasedPackAddsItsItems()
    {
        Load(5);
        game.InappAdded("Pack1");
        // Pack1 on an empty inventory gives 20 apples, 30 coconuts and 4 cooked meat.
        Assert.Equal(new[] { 20, 30, 4 }, new[] { Count("Apple"), Count("Coconut"), Count("CookedMeat") });
    }

    [Fact]
    public void TutorialShowsItsButtons()
    {
        // Without Tutorial2 the tutorial runs: at mission 1, 1.1 s in, only the minimap button and
        // its arrow show and every tutorial button's handler is enabled.
        PlayerPrefs.DeleteKey("Tutorial2");
        Load(1);
        Engine.Run(1.1f);
        Assert.True(game.MiniMapArrowTutorial.activeSelf);
        Assert.Equal(new[] { "MiniMap - BackGround" }, game.tutorialButtons.Where(b => b.activeSelf).Select(b => b.name));
        Assert.True(game.tutorialButtons.All(b => b.GetComponent<TutorialHandler>().enabled));
        // At mission 2 the knife is given and, from the fifth button on, only the jump button
        // shows; the inventory panel's alpha is expected as 255.
        Load(2);
        Engine.Run(1.1f);
        Assert.True(Weapon("Knife").haveWeapon && game.JumpArrowTutorial.activeSelf);
        Assert.Equal("Button-Jump", game.tutorialButtons.Skip(4).Single(b => b.activeSelf).name);
        Assert.Equal(255f, game.InventoryPannel.GetComponent<Image>().color.a);
    }

    [Fact]
    public void GroundItemsArePickedNearestFirst()
    {
        Load(0);
        // PickupItemOnGround sets the pickup and daily reward flags; each autocollection call is
        // expected to add to distance_list in order of x, 5, 12 and 25 first, then 40, emptying
        // WoodList and setting automoveflag.
        game.PickupItemOnGround();
        Assert.True(GameController.pickupitemflag && GameController.dailyrewardflg);
        game.autocollection();
        Assert.Equal(new[] { 5f, 12f, 25f }, game.distance_list.Select(t => t.position.x));
        Assert.Single(game.WoodList);
        game.autocollection();
        Assert.Equal(40f, game.distance_list.Last().position.x);
        Assert.Empty(game.WoodList);
        Assert.True(GameController.automoveflag);
        Load(5, "Wood", 2);
        // With two wood saved, ItemDetailOnClick(0) prints the first slot, wood.
        Assert.Contains("Wood", Output(() => game.ItemDetailOnClick(0)));
    }

    [Fact]
    public void NoticesHideAndButtonsSound()
    {
        Load(5);
        // The inventory-full notice uses child 7 of the notification dialog and hides, with the
        // dialog, after 2.1 s; ButtonSounds then plays the button source.
        game.InventoryFullDialoug();
        Assert.True(Notice(7));
        Assert.Equal("InventoryFull....!", game.NotifcationText.text);
        Engine.Run(2.1f);
        Assert.False(game.ItemCraftNotificationdlg.activeSelf || game.ItemCraftNotificationdlg.transform.GetChild(7).gameObject.activeSelf);
        game.ButtonSounds();
        Assert.True(SoundManager.Instance.button_source.isPlaying);
    }
}
