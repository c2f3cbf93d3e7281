/*
 * Runs one gameplay scene of a mission-based survival game. Awake and Start read saved progress
 * and settings from PlayerPrefs, and Update then checks mission goals, tool wear and which
 * inventory tab to highlight on each frame. Crafting reads material totals through
 * CountTotalitems. Crafting, eating, deleting and the fruit missions all take items out of the
 * slot stacks through HandleInventoryToCraftThings, and UpdateInventoryUser saves the result as
 * JSON a second later. PlayerPrefs is the shared state: "Mission" gates recipes and picks the
 * active goal, and keys such as "Shelter" or "AxeHave" record what was built or held. A finished
 * mission raises "Mission" and leads to EndResultNextMission, which fades out and reloads the
 * scene or opens the main menu, so the next mission starts from a fresh Awake.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

/// <summary>
/// Several public methods read EventSystem.current.currentSelectedGameObject, so they work only
/// when called from a UI click, where that object is the button just pressed. Most state is kept
/// either in PlayerPrefs or in static fields, and static fields keep their values across scene
/// reloads in the same run.
/// </summary>
public class GameController : MonoBehaviour {

    [Header("Gameobjects")]
    public GameObject Env;

    /// <summary>
    /// Spawn target in Awake and the reference point for FindDistance.
    /// </summary>
    public GameObject PlayerObj;
    public GameObject Fadebackground;
    public GameObject CraftDlg;      
    public GameObject InventoryPannel;
    public GameObject ItemCraftNotificationdlg;
    public GameObject PickUpButton;
    public GameObject Campfire;
    public GameObject StorageBox;
    public GameObject TanningRack;
    public GameObject Boat;
    public GameObject Shelter;
    /// <summary>
    /// Indexed 0 to 3 directly in Awake, so at least four models must be assigned. The index of the
    /// active model also picks the portrait sprite in ActiveInventoryDlg and is stored in
    /// IndexofModel.
    /// </summary>
    public GameObject[] PlayerModels;
    public GameObject TaskDlg;
    public GameObject StoryPannel;
    public GameObject Canvess;
    public GameObject PasueDlg;
    public GameObject TaskDoneDlg;
    public GameObject AudioBirdVoice;       
    /// <summary>
    /// The children of these three parents are copied into WoodList, StonesParent into StoneList
    /// and FibersParent into FiberList when Start calls AddItemsIntoLists.
    /// </summary>
    public GameObject WoodsParent;
    public GameObject StonesParent;
    public GameObject FibersParent;
    public GameObject HelpDialoug;
    public GameObject MiniMapArrowTutorial;
    public GameObject JumpArrowTutorial;
    public GameObject InvArrowTutorial;
    public GameObject ConArrowTutorial;
    public GameObject RateUsDialoug;
    public GameObject InappDialoug;
    /// <summary>
    /// Written to the sound manager's audio source and saved as "Volume". Awake restores it with a
    /// default of 0.7.
    /// </summary>
    public Slider Volumeslider;
    /// <summary>
    /// Treated as a two-position switch: 1 selects first person ("First") and 0 selects third
    /// person ("Second"). Other values change nothing in OnControlSetting.
    /// </summary>
    public Slider ControlHandler;
    public Dropdown dropdwn;
   
    [Header("Text Fields")]       
    public Text MissionTextButton;
    public Text MissionTextDescription;
    public Text TaskTextButton;
    public Text TaskTextDescription;
    public Text StoryPannelText;
    /// <summary>
    /// Four labels beside a recipe showing how much of each input the inventory holds.
    /// setitemavailble blanks the labels a recipe does not use.
    /// </summary>
    public Text[] ItemAvail;
    public Text NotifcationText;
    public Text HintTextLoading;

    [Header("Loading Things")]
    public Image LoadingImage;
    public Image LoadingFill;
    public Image StoryImage;
    public Image CharacterImage;
    public Image HelpImage;
    public Image AutoImage;
    /// <summary>
    /// Lets the rate prompt appear at most once per scene load. Update clears it after the first
    /// time the prompt conditions match.
    /// </summary>
    private bool rateusflag = true;
    public Text HelpText;
    public Image RateusFill;

    [Header(" ")]
    public Inventory addit;
    /// <summary>
    /// Holds one child per mission number. Child 0 of each mission is the spawn point, and child 1
    /// is shown when missions 2 and 3 finish, so every saved "Mission" value needs a matching
    /// child.
    /// </summary>
    public Transform Missions;

    /// <summary>
    /// Storage list that UpdateInventoryUser refills from the slots and SaveInventoryData
    /// serializes. It is loaded from Resources if left empty.
    /// </summary>
    public ItemDataBaseList inventStroage;

    /// <summary>
    /// Static progress counters for missions 2 and 3. Update compares them against 10 and 4 and
    /// sets them back to 0 when the goal is met.
    /// </summary>
    public static int AppleCount;
    public static int coconucount;

    public PlayerWeapons obj;

    public int missionno;
    /// <summary>
    /// Camera component whose thirdPersonActive flag follows the "Mode" preference and the control
    /// slider.
    /// </summary>
    public CameraControl ChangeMode;

    public Animator OpenBar;
    /// <summary>
    /// Starts false, so the first BarController press plays "CloseBar".
    /// </summary>
    bool OpenBarFlag;

    [Header("Lists")]
    public List<GameObject> StoneList;
    [Header("Lists")]
    public List<GameObject> WoodList;
    [Header("Lists")]
    public List<GameObject> FiberList;

    /// <summary>
    /// Filled by FindDistance with the nearest transforms. Entries are added and never removed
    /// here.
    /// </summary>
    public List<Transform> distance_list;

    /// <summary>
    /// Static flag set true by PickupItemOnGround.
    /// </summary>
    public static bool pickupitemflag;

    public static bool Campfireflag;

    [HideInInspector]
    public bool axeflag;
    [HideInInspector]
    public bool pickaxeflag;
    [HideInInspector]
    public bool knifflag;
    [HideInInspector]
    public bool bowflag;
    [HideInInspector]
    public int BreadCount;
    [HideInInspector]
    public int woodcount;
    [HideInInspector]
    public int stonecount;
    [HideInInspector]
    public int ropecount;
    [HideInInspector]
    public int rawhidecount;
    [HideInInspector]
    public int metalcount;
    [HideInInspector]
    public int fibercount;
    [HideInInspector]
    public int leathercount;
    [HideInInspector]
    public int thickclothecount;
    [HideInInspector]
    public int woodboardcount;
    [HideInInspector]
    public int screwcount;
    [HideInInspector]
    public int meatcount;


    [HideInInspector]
    public List<Item> itemValue = new List<Item>();

    /// <summary>
    /// Recipe picked in the craft panel. It stays null until the first pick and is treated as "Axe"
    /// while null.
    /// </summary>
    string CraftItemName;
    /// <summary>
    /// Set when a panel opens so that Update adjusts the tab highlights once on the next frame,
    /// then clears it.
    /// </summary>
    bool flaghandlebuttons;
    /// <summary>
    /// Cached in Awake from the PlayerWeapons object, inactive children included. setweapons and
    /// HandleGuns match entries by GameObject name.
    /// </summary>
    WeaponBehavior[] weaponBehaviors;
    /// <summary>
    /// Reused buffers that hold the item names and amounts passed to HandleInventoryToCraftThings.
    /// Each caller fills both arrays in the same order.
    /// </summary>
    string[] listitem;
    int[] listitemamount;
    Inventory _inventory;
    FPSPlayer fps;
    /// <summary>
    /// Static flag set by autocollection after it queues the nearest wood pieces.
    /// </summary>
    public static bool automoveflag;
    /// <summary>
    /// Starts true on each scene load and is cleared by the first mission completion that Update
    /// detects.
    /// </summary>
    bool missionflag = true;
    /// <summary>
    /// Static index of the active player model, found in Start. When more than one model is active,
    /// the last one wins.
    /// </summary>
    public static int IndexofModel;
    /// <summary>
    /// Tutorial targets. Mission 2 touches only the entries from index 4 up, and mission 1 with
    /// "Tutorial1" set hides those same entries.
    /// </summary>
    public GameObject[] tutorialButtons;

    void Awake()
    {
        // The environment root is switched on first, before any of the mission objects under it
        // are used.
        Env.SetActive(true);       
        // "First" means first person and "Second" means third person. Any other stored value
        // leaves the camera flag as it was.
        if (PlayerPrefs.GetString("Mode") == "First")
        {
            ChangeMode.thirdPersonActive = false;
        }
        else if (PlayerPrefs.GetString("Mode") == "Second")
        {
            ChangeMode.thirdPersonActive = true;
        }
        // Both branches only log. The pick mode itself is shown by AutoImage in Start and changed
        // by AutoPickItemHandler.
        if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            print("AutoPick");

        }
        else if (PlayerPrefs.GetString("PickItemMode","Mannual") == "Mannual")
        {
            print("MannualPick");
        }
        // Replaces the inspector value with the first child of the Canvas-tagged object. All the
        // sibling indexes used in Update, CraftPanelActive and InAppHandler are counted from this
        // object's parent.
        InventoryPannel = GameObject.FindGameObjectWithTag("Canvas").transform.GetChild(0).gameObject;       
        // Shows the object for the saved mission (mission 0 when no mission is saved).
        Missions.GetChild(PlayerPrefs.GetInt("Mission", 0)).gameObject.SetActive(true);          
        // "Clothes1" is written by the first Clothes craft and "Clothes" by the second. Each swaps
        // one base model for model 3 once the mission is at least 22 or 24.
        if (PlayerPrefs.HasKey("Clothes1"))
        {
            if (PlayerPrefs.GetInt("Mission") >= 22) {
                PlayerModels[0].SetActive(false);              
                PlayerModels[3].SetActive(true);
            }
        }
        if (PlayerPrefs.HasKey("Clothes"))
        {
            if (PlayerPrefs.GetInt("Mission") >= 24) {
                PlayerModels[1].SetActive(false);              
                PlayerModels[3].SetActive(true);
            } 
        }
        // This block runs after the clothes swaps, so it wins for these missions. For example, at
        // mission 23 with "Clothes1" set, model 3 is first shown and then hidden again, leaving
        // model 1 active.
        if (PlayerPrefs.GetInt("Mission") == 6 || PlayerPrefs.GetInt("Mission") == 9 || PlayerPrefs.GetInt("Mission") == 11 || PlayerPrefs.GetInt("Mission") == 12 || PlayerPrefs.GetInt("Mission") == 15 || PlayerPrefs.GetInt("Mission") == 20 || PlayerPrefs.GetInt("Mission") == 21 || PlayerPrefs.GetInt("Mission") == 23)
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[1].SetActive(true);
            PlayerModels[2].SetActive(false);
            PlayerModels[3].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Mission") == 24)
        {
            PlayerModels[0].SetActive(false);
            PlayerModels[1].SetActive(false);
            PlayerModels[2].SetActive(true);
            PlayerModels[3].SetActive(false);
        }
        // Mission 0 leaves the player, story panel and canvas as the scene has them. startupvideo
        // later hides the canvas for that mission.
        if (PlayerPrefs.GetInt("Mission") != 0)
        {           
            PlayerObj.SetActive(true);                      
            PlayerObj.transform.position = Missions.GetChild(PlayerPrefs.GetInt("Mission", 0)).GetChild(0).transform.position;
            StoryPannel.SetActive(true);
            Canvess.SetActive(true);
        }
        // Passing true includes weapons on inactive objects, so tools that are not drawn yet can
        // still be enabled by setweapons.
        weaponBehaviors = FindObjectOfType<PlayerWeapons>().transform.GetComponentsInChildren<WeaponBehavior>(true);
        Volumeslider.value = PlayerPrefs.GetFloat("Volume", 0.7f);
        dropdwn.value = PlayerPrefs.GetInt("Graphic", 0);
        // The default here is "Second", so with no saved mode the slider sits at 0 (third person).
        // The same empty preference leaves the camera flag untouched in Awake.
        if (PlayerPrefs.GetString("Mode", "Second") == "Second")
        {
            ControlHandler.value = 0.0f;
        }
        else
        {
            ControlHandler.value = 1.0f;
        }        
    }

    void Start()
    {
        // Resets the rate prompt guard for this scene load.
        rateusflag = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Cached for additeminventory. It depends on a PlayerInventory existing in the scene.
        _inventory = FindObjectOfType<PlayerInventory>().inventory.GetComponent<Inventory>();
        fps = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();
        // New lists replace any inspector contents, so AddItemsIntoLists below starts from empty
        // lists and adds each piece exactly once.
        StoneList = new List<GameObject>();
        WoodList = new List<GameObject>();
        FiberList = new List<GameObject>();
        distance_list = new List<Transform>();
        dailyrewardflg = false;
        // Each built structure is shown only when its preference key exists. The key's value does
        // not matter, only that it is present.
        if (PlayerPrefs.HasKey("Shelter"))
        {
            Shelter.SetActive(true);
        }
        else
        {
            Shelter.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Campfire"))
        {
            Campfire.SetActive(true);
        }
        else
        {
            Campfire.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Tanningrack"))
        {
            TanningRack.SetActive(true);
        }
        else
        {
            TanningRack.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Boat"))
        {
            Boat.SetActive(true);
        }
        else
        {
            Boat.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Storagebox"))
        {
            StorageBox.SetActive(true);
        }
        else
        {
            StorageBox.SetActive(false);
        }
        // Until "Tutorial2" is set, one unit of item 36 is added on every scene load.
        if (!PlayerPrefs.HasKey("Tutorial2"))
        {
            additeminventory(36, 1);
        }
        // WeaponStates must run after Awake has cached weaponBehaviors, because setweapons walks
        // that array.
        TasklistHandler();
        WeaponStates();
        // A pending "SpinValue" is turned into an item once. SpinItemsAdd deletes the key, and
        // "SpinTemp" records that this happened.
        if (PlayerPrefs.HasKey("SpinValue"))
        {
            SpinItemsAdd();
            PlayerPrefs.SetString("SpinTemp", "Yes");
        }
        // The 1.2 second delay lets the opening of mission 0 show before startupvideo hides the
        // canvas and story panel.
        if (PlayerPrefs.GetInt("Mission") == 0)
        {
            Invoke("startupvideo", 1.2f);
        }
        if (PlayerPrefs.GetInt("Mission", 0) >= 5)
        {
            AudioBirdVoice.SetActive(true);
        }
        // Runs after Awake's model switching, so it records the model that is actually active.
        for (int i = 0; i < PlayerModels.Length; i++)
        {
            if (PlayerModels[i].activeSelf)
            {
                IndexofModel = i;
            }
        }
        AddItemsIntoLists();
        // With no saved mode, the default "Mannual" marks the button white. Green means auto pick.
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            AutoImage.color = Color.white;
        }
        else if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            AutoImage.color = Color.green;
        }
        setGamePlaySound();
        // Waits a second so the tutorial objects are set up after the rest of the scene has
        // started.
        Invoke("TutorialSystemHandleFunction", 1f);
    }

    void Update()
    {
        // The frame rate cap is set again on every frame.
        Application.targetFrameRate = 60;
        // Highlights the tab that matches the visible panel, once per flaghandlebuttons. Canvas
        // child 0 (the inventory) highlights tab 3, canvas child 2 highlights tab 1, and child 0
        // of the bar at canvas child 3 highlights tab 2. Each branch also hides the other panels.
        // The branches are tested in this order, so when two panels are visible the earlier branch
        // wins.
        if (InventoryPannel.transform.parent.GetChild(0).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(2).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(true);
            flaghandlebuttons = false;
        }
        else if (InventoryPannel.transform.parent.GetChild(2).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(true);
            flaghandlebuttons = false;
        }
        else if (InventoryPannel.transform.parent.GetChild(3).GetChild(0).gameObject.activeSelf && flaghandlebuttons && InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf)
        {
            InventoryPannel.transform.parent.GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(2).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(2).GetChild(0).gameObject.SetActive(true);
            InventoryPannel.transform.parent.GetChild(3).GetChild(3).GetChild(0).gameObject.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).GetChild(1).GetChild(0).gameObject.SetActive(false);
            flaghandlebuttons = false;
        }
        // Shows the rate prompt once per scene when the task done dialog opens on an even mission
        // from 5 up, unless "RateUS" is already saved. For example, mission 6 qualifies and
        // mission 7 does not.
        if (PlayerPrefs.GetInt("Mission") >= 5 && PlayerPrefs.GetInt("Mission") % 2 == 0 && TaskDoneDlg.activeSelf && rateusflag)
        {
            if (!PlayerPrefs.HasKey("RateUS"))
            {
                RateUsDialoug.SetActive(true);
            }
            rateusflag = false;
        }
        // missionflag is shared by every mission check, so each mission can complete only once
        // per scene load. It is never reset here, and the next mission starts with the next scene
        // load.
        if (PlayerPrefs.GetInt("Mission") == 2 && missionflag)
        {
            // Mission 2 ends at 10 apples. The counter is reset before mission2handlefunc takes
            // the 10 apples from the inventory.
            if (AppleCount >= 10)
            {
                print("Task Complete");
                missionflag = false;
                AppleCount = 0;
                mission2handlefunc();
            }
        }
        else if (PlayerPrefs.GetInt("Mission") == 3 && missionflag)
        {
            // Mission 3 works the same way with 4 coconuts and mission3handlefunc.
            if (coconucount >= 4)
            {
                print("Task Complete");
                missionflag = false;
                coconucount = 0;
                mission3handlefunc();
            }
        }
        else if (PlayerPrefs.GetInt("Mission") == 13 && missionflag)
        {
            // These missions share the "AllCounter" preference as their progress. The required
            // totals are 2 for mission 13, 5 for 15, 4 for 16, 5 for 17, 10 for 19 and 6 for 24.
            MissionsHandler(2);
        }
        else if (PlayerPrefs.GetInt("Mission") == 15 && missionflag)
        {
            MissionsHandler(5);
        }
        else if (PlayerPrefs.GetInt("Mission") == 16 && missionflag)
        {
            MissionsHandler(4);
        }
        else if (PlayerPrefs.GetInt("Mission") == 17 && missionflag && bowflag)
        {
            // Mission 17 is checked only while a bow is held, so its count cannot complete without
            // one.
            MissionsHandler(5);
        }
        else if (PlayerPrefs.GetInt("Mission") == 19 && missionflag)
        {
            MissionsHandler(10);
        }
        else if (PlayerPrefs.GetInt("Mission") == 24 && missionflag)
        {
            MissionsHandler(6);
        }
        // An axe lasts five uses of the counter kept on TreeCut. When it wears out, the saved
        // ownership is cleared, weapon slot 0 is selected, and the axe is taken away so it can be
        // crafted again.
        if (TreeCut.countaxe >= 5)
        {
            axeflag = false;
            TreeCut.countaxe = 0;
            PlayerPrefs.SetString("AxeHave", "No");
            PlayerPrefs.SetInt("AxeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Axe");
        }
        // A pickaxe wears out the same way after five uses counted on StoneCut.
        if (StoneCut.pickaxecount >= 5)
        {
            pickaxeflag = false;
            StoneCut.pickaxecount = 0;
            PlayerPrefs.SetString("PickAxeHave", "No");
            PlayerPrefs.SetInt("PickAxeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("PickAxe");
        }
        // Bow and knife are tested in one if/else, so when both limits are reached in the same
        // frame, the knife is handled on a later frame.
        if (CharacterDamage.bowcountattack >= 4)
        {
            bowflag = false;
            CharacterDamage.bowcountattack = 0;
            PlayerPrefs.SetString("BowHave", "No");
            PlayerPrefs.SetInt("BowCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Bow");
        }
        else if (CharacterDamage.knifecountattack >= 3)
        {
            knifflag = false;
            CharacterDamage.knifecountattack = 0;
            PlayerPrefs.SetString("KnifeHave", "No");
            PlayerPrefs.SetInt("KnifeCount", 0);
            StartCoroutine(obj.SelectWeapon(0, false, false));
            HandleGuns("Knife");
        }
    }

    public void OnControlSetting()
    {       
        // Exact comparisons: only the slider ends change the mode and save it.
        if (ControlHandler.value == 1.0f)
        {
            PlayerPrefs.SetString("Mode", "First");
            ChangeMode.thirdPersonActive = false;
        }
        else if (ControlHandler.value == 0.0f)
        {
            PlayerPrefs.SetString("Mode", "Second");
            ChangeMode.thirdPersonActive = true;
        }
    }
    public void OnGraphicSetting()
    {
        // Quality is chosen from the name of the dropdown item just clicked, so the item names
        // must stay exactly as written. The level number and the saved "Graphic" value match, 0 to
        // 5.
        GameObject SelectType = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        // Ignores the call when the dropdown is not showing, for example when value changes are
        // set from code.
        if (dropdwn.gameObject.activeInHierarchy)
        {
            if (SelectType.name == "Item 0: Fastest")
            {
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("Graphic", 0);
            }
            else if (SelectType.name == "Item 1: Fast")
            {
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("Graphic", 1);
            }
            else if (SelectType.name == "Item 2: Simple")
            {
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("Graphic", 2);
            }
            else if (SelectType.name == "Item 3: Good")
            {
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("Graphic", 3);
            }
            else if (SelectType.name == "Item 4: Beautiful")
            {
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("Graphic", 4);
            }
            else if (SelectType.name == "Item 5: Fantastic")
            {
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("Graphic", 5);
            }
        }
    }
    public void SoundControl(string soundaction)
    {
        // The "sound" preference is 0 for on and 1 for off. setGamePlaySound reads it with 0 as
        // the default, so sound starts on.
        if (soundaction == "On")
        {
            AudioBirdVoice.SetActive(true);
            SoundManager.Instance.StartGamePlaySound();
            PlayerPrefs.SetInt("sound", 0);
        }
        else if (soundaction == "Off")
        {
            AudioBirdVoice.SetActive(false);
            SoundManager.Instance.StopGamePlaySound();
            PlayerPrefs.SetInt("sound", 1);
        }
        else if (soundaction == "Volume")
        {           
            // The volume is applied and saved at once. The bird audio follows it only from mission
            // 5, where Start enables that audio, and a volume of exactly 0 turns it off.
            SoundManager.Instance.audio_source.volume = Volumeslider.value;
            PlayerPrefs.SetFloat("Volume", Volumeslider.value);
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                if (Volumeslider.value == 0.0f)
                {
                    AudioBirdVoice.SetActive(false);
                }
                else
                {
                    AudioBirdVoice.SetActive(true);
                }
            }
        }

    }
    /// <summary>
    /// Applies the saved sound setting when the scene starts. The bird audio is changed only from
    /// mission 5 up.
    /// </summary>
    public void setGamePlaySound()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            SoundManager.Instance.audio_source.enabled = true;
            SoundManager.Instance.StartGamePlaySound();            
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                AudioBirdVoice.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Mission", 0) >= 5)
            {
                AudioBirdVoice.SetActive(false);
            }
            SoundManager.Instance.StopGamePlaySound();
        }
    }
    public void AddItemsIntoLists()
    {
        // Appends without clearing the lists, so calling this a second time would add each piece
        // twice. Start clears the lists right before its single call.
        for(int i=0;i<WoodsParent.transform.childCount;i++)
        {
            WoodList.Add(WoodsParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < FibersParent.transform.childCount; i++)
        {
            FiberList.Add(FibersParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < StonesParent.transform.childCount; i++)
        {            
             StoneList.Add(StonesParent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Logs the tag of every collected piece.
    /// </summary>
    public void CheckAllLists()
    {
        foreach(GameObject i in WoodList)
        {
            print(i.tag);
        }
        foreach (GameObject i in StoneList)
        {
            print(i.tag);
        }
        foreach (GameObject i in FiberList)
        {
            print(i.tag);
        }
    }
    public void startupvideo()
    {
        // Checks again because the call is delayed by 1.2 seconds from Start.
        if (PlayerPrefs.GetInt("Mission") == 0)
        {          
            Canvess.SetActive(false);           
            StoryPannel.SetActive(false);       
        }
    }   
     
    /// <summary>
    /// Completes a counted mission when "AllCounter" reaches quantity. The counter is reset and
    /// "Mission" is raised right away, while the move to the next mission waits for the task done
    /// dialog. For example, at mission 13 with a counter of 2, the mission becomes 14.
    /// </summary>
    public void MissionsHandler(int quantity)
    {
        if (PlayerPrefs.GetInt("AllCounter", 0) >= quantity)
        {
            missionflag = false;
            PlayerPrefs.SetInt("AllCounter", 0);
            TaskDoneDlg.SetActive(true);
            PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
            print("Task Complete");
        }
    }
    public void mission2handlefunc()
    {
        // Takes the 10 apples out of the inventory stacks.
        listitem = new string[] { "Apple" };
        listitemamount = new int[] { 10 };
        HandleInventoryToCraftThings(listitem, listitemamount);
        Canvess.SetActive(false);
        // Uses the mission number before the increment at the end, so it shows child 1 of the
        // mission just finished. Moving the increment above this line would show the next
        // mission's object instead.
        Missions.GetChild(PlayerPrefs.GetInt("Mission")).GetChild(1).gameObject.SetActive(true);
        // Fills the saved hunger to 100 as the mission reward.
        PlayerPrefs.SetFloat("Hunger", 100f);       
        // The inventory is saved a second after the apples are taken.
        Invoke("UpdateInventoryUser", 1.0f);        
        // Leaves five seconds for the completion object before fading out. Meanwhile the raised
        // "Mission" is already saved, so the reload starts mission 3.
        Invoke("EndResultNextMission", 5f);
        PlayerPrefs.SetInt("Mission", (PlayerPrefs.GetInt("Mission") + 1));
    }
    /// <summary>
    /// Same sequence as mission 2, with 4 coconuts, a thirst refill and a delayed sound.
    /// </summary>
    public void mission3handlefunc()
    {
        listitem = new string[] { "Coconut" };
        listitemamount = new int[] { 4 };
        HandleInventoryToCraftThings(listitem, listitemamount);
        Canvess.SetActive(false);
        Missions.GetChild(PlayerPrefs.GetInt("Mission")).GetChild(1).gameObject.SetActive(true);
        // Enables the completion sound two seconds after the object appears.
        Invoke("AnimationSoundPlay", 2.0f);
        PlayerPrefs.SetFloat("Thirst", 100f);
        Invoke("UpdateInventoryUser", 1.0f);        
        Invoke("EndResultNextMission", 5f);
        PlayerPrefs.SetInt("Mission", (PlayerPrefs.GetInt("Mission") + 1));
    }
    void AnimationSoundPlay()
    {
        // The fixed child index 3 is mission 3's object, the one mission3handlefunc shows.
        Missions.GetChild(3).GetChild(1).GetChild(0).GetComponent<AudioSource>().enabled=true;
    }
    /// <summary>
    /// Opens the inventory and sets flaghandlebuttons so that Update highlights the inventory tab
    /// on the next frame.
    /// </summary>
    public void ActiveInventoryDlg()
    {
        SoundManager.Instance.ButtonSound();
        InventoryPannel.GetComponent<Inventory>().openInventory();
        // Canvas child 3 is the tab bar that Update inspects.
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(true);
        flaghandlebuttons = true;
        // The portrait sprite number is one more than the model index. For example, model 0 loads
        // "Characters/1".
        for(int i=0;i<PlayerModels.Length;i++)
        {
            if (PlayerModels[i].activeSelf)
            {
                CharacterImage.sprite = Resources.Load<Sprite>("Characters/" + (i+1));
            }
        }
    }
    /// <summary>
    /// Restores held tools from saved preferences and sets each durability bar on the fire button.
    /// The bar is (limit − used) / limit, where the limit is 5 for axe and pickaxe, 3 for the knife
    /// and 4 for the bow.
    /// </summary>
    public void WeaponStates()
    {
        if (PlayerPrefs.GetString("AxeHave") == "Yes")
        {
            axeflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("AxeCount", 0) == 0)
            {
                // A saved use count of 0 means a fresh tool, so the bar is full.
                GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                // For example, 2 saved axe uses give (5 − 2) / 5 = 0.6 of the bar.
                GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount =
                    (5 - PlayerPrefs.GetInt("AxeCount", 0)) / 5f;
            }
        }
        if (PlayerPrefs.GetString("PickAxeHave") == "Yes")
        {
            pickaxeflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("PickAxeCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount =
                (5 - PlayerPrefs.GetInt("PickAxeCount")) / 5f;
            }

        }      
        if (PlayerPrefs.GetString("KnifeHave") == "Yes")
        {
            knifflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("KnifeCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                // For example, 1 knife use gives (3 − 1) / 3, about 0.67.
                GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount =
                (3 - PlayerPrefs.GetInt("KnifeCount", 0)) / 3f;
            }
        }
        if (PlayerPrefs.GetString("BowHave") == "Yes")
        {
            bowflag = true;
            setweapons();
            if (PlayerPrefs.GetInt("BowCount", 0) == 0)
            {
                GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                // For example, 3 bow uses give (4 − 3) / 4 = 0.25.
                GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount =
                (4 - PlayerPrefs.GetInt("BowCount", 0)) / 4f;
            }
        }
    }

    /// <summary>
    /// Adds three single units of item 16 through addit, one call at a time.
    /// </summary>
    void add()
    {
        addit.addItemToInventory(16, 1);
        addit.addItemToInventory(16, 1);
        addit.addItemToInventory(16, 1);
    }

    /// <summary>
    /// Swaps the inventory for the craft panel. setitemavailble fills the material labels for the
    /// last chosen recipe, or the axe recipe on the first open.
    /// </summary>
    public void CraftPanelActive()
    {
        SoundManager.Instance.ButtonSound();
        InventoryPannel.GetComponent<Inventory>().closeInventory();
        CraftDlg.SetActive(true);
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(true);
        flaghandlebuttons = true;
        setitemavailble();
    }

    /// <summary>
    /// Closes the craft panel along with the tab bar at canvas child 3.
    /// </summary>
    public void CraftPanelDisable()
    {
        SoundManager.Instance.ButtonSound();
        CraftDlg.SetActive(false);
        InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(false);
    }

    /// <summary>
    /// Highlights the chosen recipe button and its detail card, then refreshes the material labels.
    /// The choice is kept in CraftItemName for CraftingItems.
    /// </summary>
    public void CraftItemDesicion(string ItemName)
    {
        SoundManager.Instance.ButtonSound();
        CraftItemName = ItemName;
        // The clicked button is read from the EventSystem, so this only works as a button
        // callback.
        GameObject currbutton = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;


        // Every pass hides card i and highlight i, then shows the chosen ones again. When the loop
        // ends, only the chosen recipe is highlighted. The cards sit under sibling 14, in this
        // order: Axe 0, PickAxe 1, Knife 2, StorageBox 3, Shelter 4, Campfire 5, Rope 6, WoodBoard
        // 7, Bow 8, TanningRack 9, ThickClothes 10, Clothes 11, Boat 12. An unknown name leaves
        // everything hidden.
        for (int i = 0; i < currbutton.transform.parent.childCount - 4; i++)
        {
            currbutton.transform.parent.GetChild(14).GetChild(i).gameObject.SetActive(false);
            currbutton.transform.parent.GetChild(i).GetChild(0).gameObject.SetActive(false);
            if (ItemName == "Axe")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(0).gameObject.SetActive(true);
            }
            else if (ItemName == "PickAxe")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(1).gameObject.SetActive(true);
            }
            else if (ItemName == "Knife")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(2).gameObject.SetActive(true);
            }
            else if (ItemName == "StorageBox")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(3).gameObject.SetActive(true);
            }
            else if (ItemName == "Shelter")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(4).gameObject.SetActive(true);
            }
            else if (ItemName == "Campfire")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(5).gameObject.SetActive(true);
            }
            else if (ItemName == "Rope")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(6).gameObject.SetActive(true);
            }
            else if (ItemName == "WoodBoard")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(7).gameObject.SetActive(true);
            }
            else if (ItemName == "Bow")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(8).gameObject.SetActive(true);
            }
            else if (ItemName == "TanningRack")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(9).gameObject.SetActive(true);
            }
            else if (ItemName == "ThickClothes")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(10).gameObject.SetActive(true);
            }
            else if (ItemName == "Clothes")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(11).gameObject.SetActive(true);
            }
            else if (ItemName == "Boat")
            {
                currbutton.transform.GetChild(0).gameObject.SetActive(true);
                currbutton.transform.parent.GetChild(14).GetChild(12).gameObject.SetActive(true);
            }
        }
        setitemavailble();
    }

    /// <summary>
    /// Counts the inventory and writes the totals for the chosen recipe into the four labels.
    /// Unused labels get an empty string.
    /// </summary>
    public void setitemavailble()
    {
        CountTotalitems();

        // A craft panel opened before any choice shows the axe recipe.
        if (CraftItemName == null)
        {
            CraftItemName = "Axe";
        }
        if (CraftItemName == "Axe")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            // The Axe, PickAxe and TanningRack branches show the same three materials in the same
            // order.
            ItemAvail[3].text = string.Empty;

        }
        else if (CraftItemName == "PickAxe")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Knife")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "StorageBox")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = ropecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Shelter")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = rawhidecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = ropecount.ToString();
        }
        else if (CraftItemName == "Campfire")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = stonecount.ToString();
            ItemAvail[3].text = ropecount.ToString();
        }
        else if (CraftItemName == "Rope")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = string.Empty;
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "WoodBoard")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = string.Empty;
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Bow")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = metalcount.ToString();
            ItemAvail[2].text = ropecount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "TanningRack")
        {
            ItemAvail[0].text = woodcount.ToString();
            ItemAvail[1].text = stonecount.ToString();
            ItemAvail[2].text = fibercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "ThickClothes")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = leathercount.ToString();
            ItemAvail[2].text = string.Empty;
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Clothes")
        {
            ItemAvail[0].text = fibercount.ToString();
            ItemAvail[1].text = thickclothecount.ToString();
            ItemAvail[2].text = leathercount.ToString();
            ItemAvail[3].text = string.Empty;
        }
        else if (CraftItemName == "Boat")
        {
            ItemAvail[0].text = woodboardcount.ToString();
            ItemAvail[1].text = ropecount.ToString();
            ItemAvail[2].text = screwcount.ToString();
            ItemAvail[3].text = thickclothecount.ToString();
        }


        // Resets the counters so the next CountTotalitems starts from zero.
        ResetAllCounter();
    }
    /// <summary>
    /// Hides the notification dialog and all of its message children, so the next message starts
    /// with only its own child visible.
    /// </summary>
    public void ErrorDlg()
    {
        ItemCraftNotificationdlg.SetActive(false);
        for (int i = 0; i < ItemCraftNotificationdlg.transform.childCount; i++)
        {
            ItemCraftNotificationdlg.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the craft button in steps of 0.05, one step at the end of each frame, by starting a
    /// new coroutine for the next step. From 0 this takes about twenty steps. Once the fill reads
    /// exactly 1, the success message (child 3) appears for two seconds.
    /// </summary>
    IEnumerator CraftButtonFill()
    {
        yield return new WaitForEndOfFrame();
        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount += 0.05f;
        if (GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount != 1.0)
        {
            StartCoroutine(CraftButtonFill());
        }
        else
        {
            ItemCraftNotificationdlg.transform.GetChild(3).gameObject.SetActive(true);
            Invoke("ErrorDlg", 2f);
        }
    }
    /// <summary>
    /// Crafts the chosen recipe. The steps are a mission gate, then a material check against the
    /// counts, then a check that the tool or structure is not already owned. Only then are the
    /// inputs taken out, the inventory saved a second later, and the button fill started. Each
    /// failure shows a notification child and clears it after two seconds. Child 0 is shown for
    /// missing materials, 1 for a tool already held, 2 for something already built, and 7 for the
    /// free text message.
    /// </summary>
    public void CraftingItems()
    {
        SoundManager.Instance.ButtonSound();
        // Counters must be zero here. The final setitemavailble resets them again after
        // recounting.
        CountTotalitems();

        // This runs before the craft itself, so the rope that is about to be made is added by
        // hand. For example, holding 4 ropes gives 4 + 1 = 5, which schedules the mission
        // completion, once, when this press crafts a rope.
        if (PlayerPrefs.GetInt("Mission") == 9)
        {
            // ropecount holds the count taken before this craft, so it does not include the item
            // being made now.
            if (ropecount + 1 >= 5 && CraftItemName == "Rope" && fibercount >= 3 && !IsInvoking("OpenTaskDone"))
            {
                Invoke("OpenTaskDone", 1.7f);
            }

        }
        // Mission 21 uses the same look-ahead as mission 9. For example, with 4 thick clothes, 3
        // leather and 2 fiber, this press makes the fifth and schedules OpenTaskDone once.
        if (PlayerPrefs.GetInt("Mission") == 21)
        {
            if (thickclothecount + 1 >= 5 && CraftItemName == "ThickClothes" && leathercount >= 3 && fibercount >= 2 && !IsInvoking("OpenTaskDone"))
            {
                Invoke("OpenTaskDone", 1.7f);
            }
        }
        // Crafting with no recipe chosen behaves like choosing the axe.
        if (CraftItemName == null)
        {
            CraftItemName = "Axe";
        }
        if (CraftItemName == "Axe")
        {
            // Axe recipe: 5 wood, 3 stone and 2 fiber, from mission 5.
            if (PlayerPrefs.GetInt("Mission") >= 5)
            {
                if (woodcount >= 5 && stonecount >= 3 && fibercount >= 2)
                {
                    // A held axe blocks a second craft until Update clears axeflag on wear.
                    if (!axeflag)
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 5, 3, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        // Resets the craft button so CraftButtonFill animates it from empty.
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        // Fire button child 3 holds the axe durability bar, which starts full for
                        // a new tool.
                        GameObject.Find("Button-Fire").transform.GetChild(3).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        axeflag = true;
                        // Saved so that WeaponStates restores the axe on the next scene load.
                        PlayerPrefs.SetString("AxeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }

                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }

            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "PickAxe")
        {
            // PickAxe recipe: 3 wood, 5 stone and 2 fiber, from mission 6. Its durability bar is
            // fire button child 4.
            if (PlayerPrefs.GetInt("Mission") >= 6)
            {
                if (woodcount >= 3 && stonecount >= 5 && fibercount >= 2)
                {
                    if (!pickaxeflag)
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 3, 5, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        GameObject.Find("Button-Fire").transform.GetChild(4).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        pickaxeflag = true;
                        PlayerPrefs.SetString("PickAxeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }

                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
                print("Axe Not Craft");
            }
        }
        else if (CraftItemName == "Knife")
        {
            // Knife recipe: 2 wood, 2 metal and 2 fiber, from mission 13. Its durability bar is
            // fire button child 1.
            if (PlayerPrefs.GetInt("Mission") >= 13)
            {
                if (woodcount >= 2 && metalcount >= 2 && fibercount >= 2)
                {
                    if (!knifflag)
                    {
                        listitem = new string[] { "Wood", "Metal", "Fiber" };
                        listitemamount = new int[] { 2, 2, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        GameObject.Find("Button-Fire").transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        knifflag = true;
                        PlayerPrefs.SetString("KnifeHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }

                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Bow")
        {
            // Bow recipe: 10 wood, 5 rope and 5 metal, from mission 17. Its durability bar is fire
            // button child 2.
            if (PlayerPrefs.GetInt("Mission") >= 17)
            {
                if (woodcount >= 10 && ropecount >= 5 && metalcount >= 5)
                {
                    if (!bowflag)
                    {
                        listitem = new string[] { "Wood", "Rope", "Metal" };
                        listitemamount = new int[] { 10, 5, 5 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        GameObject.Find("Button-Fire").transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        bowflag = true;
                        PlayerPrefs.SetString("BowHave", "Yes");
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(1).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }


                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Rope")
        {
            // Rope needs 3 fiber from mission 9 and has no ownership check, so it can be crafted
            // over and over.
            if (PlayerPrefs.GetInt("Mission") >= 9)
            {
                if (fibercount >= 3)
                {
                    listitem = new string[] { "Fiber" };
                    listitemamount = new int[] { 3 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1.0f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    // The product is added as one unit of item 42 after the fibers are taken.
                    additeminventory(42, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }


            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "ThickClothes")
        {
            if (PlayerPrefs.GetInt("Mission") >= 21)
            {
                // ThickClothes takes 3 leather and 2 fiber and adds one unit of item 44.
                if (leathercount >= 3 && fibercount >= 2)
                {
                    listitem = new string[] { "Leather", "Fiber" };
                    listitemamount = new int[] { 3, 2 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1.0f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(44, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }


            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "WoodBoard")
        {
            // WoodBoard turns 5 wood into one unit of item 47, from mission 27.
            if (PlayerPrefs.GetInt("Mission") >= 27)
            {
                if (woodcount >= 5)
                {
                    listitem = new string[] { "Wood" };
                    listitemamount = new int[] { 5 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1.0f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    additeminventory(47, 1);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }

            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "StorageBox")
        {
            // StorageBox recipe: 10 wood, 5 rope and 5 fiber, from mission 11. Its "Storagebox"
            // key is what Start checks to show it on later loads.
            if (PlayerPrefs.GetInt("Mission") >= 11)
            {
                if (woodcount >= 10 && ropecount >= 5 && fibercount >= 5)
                {
                    if (!PlayerPrefs.HasKey("Storagebox"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Fiber" };
                        listitemamount = new int[] { 10, 5, 5 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Storagebox", "Done");
                        StorageBox.SetActive(true);
                        // Building it finishes the mission through OpenTaskDone after the 1.7
                        // second fill. The key check above keeps this from happening twice.
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }


                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Shelter")
        {
            // Shelter recipe: 10 each of wood, rope and fiber plus 4 rawhide, from mission 14.
            if (PlayerPrefs.GetInt("Mission") >= 14)
            {
                if (woodcount >= 10 && ropecount >= 10 && fibercount >= 10 && rawhidecount >= 4)
                {
                    if (!PlayerPrefs.HasKey("Shelter"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Fiber", "Rawhide" };
                        listitemamount = new int[] { 10, 10, 10, 4 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Shelter", "Done");
                        Shelter.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }


                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Campfire")
        {
            // Campfire recipe: 10 wood, 3 rope, 5 metal and 10 stone, from mission 12.
            if (PlayerPrefs.GetInt("Mission") >= 12)
            {
                if (woodcount >= 10 && ropecount >= 3 && metalcount >= 5 && stonecount >= 10)
                {
                    if (!PlayerPrefs.HasKey("Campfire"))
                    {
                        listitem = new string[] { "Wood", "Rope", "Metal", "Stone" };
                        listitemamount = new int[] { 10, 3, 5, 10 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);

                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Campfire", "Done");
                        Campfire.SetActive(true);
                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
                print("Campfire Not Craft");
            }
        }
        else if (CraftItemName == "TanningRack")
        {
            // TanningRack uses the pickaxe amounts from mission 18. Unlike the other structures,
            // it does not call OpenTaskDone.
            if (PlayerPrefs.GetInt("Mission") >= 18)
            {
                if (woodcount >= 3 && stonecount >= 5 && fibercount >= 2)
                {
                    if (!PlayerPrefs.HasKey("Tanningrack"))
                    {
                        listitem = new string[] { "Wood", "Stone", "Fiber" };
                        listitemamount = new int[] { 3, 5, 2 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        PlayerPrefs.SetString("Tanningrack", "Done");
                        TanningRack.SetActive(true);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }


                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Clothes")
        {
            // Clothes checks materials first, then ownership, then the mission (22 or later). The
            // mission failure shows notification child 6. The material failure shows child 0
            // together with the level message text.
            if (leathercount >= 10 && fibercount >= 20 && thickclothecount >= 20)
            {
                if (!PlayerPrefs.HasKey("Clothes"))
                {
                    if (PlayerPrefs.GetInt("Mission") >= 22)
                    {
                        listitem = new string[] { "Leather", "Fiber", "Thickclothes" };
                        listitemamount = new int[] { 10, 20, 20 };
                        HandleInventoryToCraftThings(listitem, listitemamount);
                        Invoke("UpdateInventoryUser", 1.0f);
                        GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                        ItemCraftNotificationdlg.SetActive(true);
                        StartCoroutine(CraftButtonFill());
                        // The first craft saves "Clothes1" and the second saves "Clothes". After
                        // that, the key check above refuses further crafts. Awake uses these keys
                        // to swap player models.
                        if (PlayerPrefs.HasKey("Clothes1"))
                        {
                            PlayerPrefs.SetString("Clothes", "Done");
                        }
                        else
                        {
                            PlayerPrefs.SetString("Clothes1", "Done");
                        }

                        Invoke("OpenTaskDone", 1.7f);
                    }
                    else
                    {
                        ItemCraftNotificationdlg.SetActive(true);
                        ItemCraftNotificationdlg.transform.GetChild(6).gameObject.SetActive(true);
                        Invoke("ErrorDlg", 2f);
                    }

                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }


            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                NotifcationText.text = "First Complete Level then craft ....!";
                Invoke("ErrorDlg", 2f);
            }
        }
        else if (CraftItemName == "Boat")
        {
            // Boat has no mission gate and needs 200 wood boards, 100 rope, 30 thick clothes and
            // 100 screws.
            if (woodboardcount >= 200 && ropecount >= 100 && thickclothecount >= 30 && screwcount >= 100)
            {
                if (!PlayerPrefs.HasKey("Boat"))
                {
                    listitem = new string[] { "WoodBoard", "Rope", "Thickclothes", "Screw" };
                    listitemamount = new int[] { 200, 100, 30, 100 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    Invoke("UpdateInventoryUser", 1.0f);
                    GameObject.Find("CraftItemButton").GetComponent<Image>().fillAmount = 0;
                    ItemCraftNotificationdlg.SetActive(true);
                    StartCoroutine(CraftButtonFill());
                    PlayerPrefs.SetString("Boat", "Done");
                    Boat.SetActive(true);
                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(2).gameObject.SetActive(true);
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(0).gameObject.SetActive(true);
                Invoke("ErrorDlg", 2f);
            }
        }
        // Runs after every press, successful or not, so a flag set above enables its weapon at
        // once. Resetting and recounting then refreshes the labels with the inputs already
        // removed.
        setweapons();
        ResetAllCounter();
        setitemavailble();
    }
    /// <summary>
    /// Only grants weapons. A weapon whose flag is false is left as it was, and taking one away is
    /// done by HandleGuns.
    /// </summary>
    public void setweapons()
    {
        foreach (WeaponBehavior Wp in weaponBehaviors)
        {
            if (axeflag && Wp.name == "Axe")
            {
                Wp.haveWeapon = true;
            }
            else if (pickaxeflag && Wp.name == "PickAxe")
            {
                Wp.haveWeapon = true;
            }
            else if (knifflag && Wp.name == "Knife")
            {
                Wp.haveWeapon = true;
            }
            else if (bowflag && Wp.name == "Bow")
            {
                Wp.haveWeapon = true;
            }
        }
    }
    /// <summary>
    /// Takes the named weapon away. The name must match the weapon GameObject's name exactly.
    /// </summary>
    public void HandleGuns(string name)
    {
        foreach (WeaponBehavior Wp in weaponBehaviors)
        {
            if (Wp.name == name)
            {
                Wp.haveWeapon = false;
            }
        }
    }

    /// <summary>
    /// Eats or drinks one unit of the selected stack, or deletes the whole stack. DragItem.temp is
    /// the stack in use and must be set before this is called. A save is scheduled a second later
    /// in every case.
    /// </summary>
    public void HandleConsumeItems(string Type)
    {
        // Using an item counts as part of the second tutorial, so its arrows are hidden until
        // "Tutorial2" exists.
        if (!PlayerPrefs.HasKey("Tutorial2"))
        {
            InvArrowTutorial.SetActive(false);
            ConArrowTutorial.SetActive(false);
        }
        // Stores the name before any removal, because HandleInventoryToCraftThings may destroy the
        // stack that DragItem.temp points to.
        string tempname = DragItem.temp.itemName;
        // With one unit left, the stack is used up, so the panel's action buttons (children 3 and
        // 4) are hidden. Otherwise they are switched off and on again.
        if ((DragItem.temp.itemValue - 1) == 0)
        {
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
        }
        else
        {
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(true);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(true);
        }
        if (Type == "Consume")
        {
            if (DragItem.temp.itemName == "Apple")
            {
                // An apple is used up only when hunger is above 2 or health is below 100. Each
                // case then adjusts hunger by −5 and heals by 5.
                if (fps.hungerPoints - 2 > 0 || fps.hitPoints < 100)
                {
                    listitem = new string[] { tempname };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.EatingSoundfun();
                }
                if (fps.hungerPoints - 2 > 0)
                {
                    fps.UpdateHunger(-5.0f);
                }
                else
                {
                    // At 2 or below, the negative of the current value is passed instead of −5.
                    // For example, at 1.5 this passes −1.5.
                    fps.UpdateHunger(-fps.hungerPoints);
                }
                if (fps.hitPoints < 100)
                {
                    fps.HealPlayer(5.0f, false);
                }
            }
            else if (DragItem.temp.itemName == "Coconut")
            {
                // A coconut is used only when thirst is above 2 and adjusts thirst by −5. It never
                // heals.
                if (fps.thirstPoints - 2 > 0)
                {
                    listitem = new string[] { tempname };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.DrinkingSoundfun();
                }

                if (fps.thirstPoints - 2 > 0)
                {
                    fps.UpdateThirst(-5.0f);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
            }
            else if (DragItem.temp.itemName == "CookedMeat")
            {
                // Cooked meat is used when any one of three conditions holds. It adjusts hunger by
                // −50 and thirst by −20 and heals by 50, each with the same floor rule as apples.
                if (fps.hungerPoints - 2 > 0 || fps.hitPoints < 100 || fps.thirstPoints - 2 > 0)
                {
                    listitem = new string[] { tempname };
                    listitemamount = new int[] { 1 };
                    HandleInventoryToCraftThings(listitem, listitemamount);
                    SoundManager.Instance.EatingSoundfun();
                }
                if (fps.hungerPoints - 2 > 0)
                {
                    fps.UpdateHunger(-50.0f);
                }
                else
                {
                    fps.UpdateHunger(-fps.hungerPoints);
                }
                if (fps.thirstPoints - 2 > 0)
                {
                    fps.UpdateThirst(-20.0f);
                }
                else
                {
                    fps.UpdateThirst(-fps.thirstPoints);
                }
                if (fps.hitPoints < 100)
                {
                    fps.HealPlayer(50.0f, false);
                }
            }
        }
        else if (Type == "Delete")
        {
            // Delete removes the full amount of the selected stack and hides its action buttons.
            SoundManager.Instance.ButtonSound();
            listitem = new string[] { tempname };
            listitemamount = new int[] { DragItem.temp.itemValue };
            HandleInventoryToCraftThings(listitem, listitemamount);
            InventoryPannel.transform.GetChild(3).gameObject.SetActive(false);
            InventoryPannel.transform.GetChild(4).gameObject.SetActive(false);

        }
        // Saves a second after the change.
        Invoke("UpdateInventoryUser", 1.0f);

    }
    /// <summary>
    /// Removes amounts[k] of each named item, scanning the slot stacks in order and spending whole
    /// stacks before cutting into a partial one. For example, 5 wood from stacks of 3 and 4
    /// destroys the 3, leaves 2 owed, and then cuts the 4 down to 2. It does not check totals
    /// itself, so a shortfall just removes what exists. Callers check counts first.
    /// </summary>
    public void HandleInventoryToCraftThings(string[] Items, int[] Itemsamount)
    {
        for (int k = 0; k < Items.Length; k++)
        {
            // The amount still owed for this item. Each item name starts again from its own
            // amount.
            int remaining = Itemsamount[k];

            // Inventory child 1 holds the slots. A slot with a child holds one stack in that
            // child's ItemOnObject.
            for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
            {
                Transform t = InventoryPannel.transform.GetChild(1).GetChild(i);
                if (t.childCount != 0)
                {
                    // Once remaining reaches zero or below, this test stops matching, so later
                    // stacks with the same name are left untouched.
                    if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == Items[k] && remaining > 0)
                    {
                        // A stack no bigger than the amount owed is consumed whole.
                        if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue <= remaining)
                        {

                            remaining -= t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                            // Removed at once, so a count run in the same frame, such as the
                            // availability labels after a craft, no longer sees this stack.
                            DestroyImmediate(t.transform.GetChild(0).gameObject);

                        }
                        else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue > remaining)
                        {
                            // remaining goes negative here, which ends matching for this item
                            // name. The stack keeps its old value minus the amount still owed.
                            int owed = remaining;
                            remaining = remaining - t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                            t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue -= owed;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds each stack's value to the counter for its item name. Names are compared exactly, so
    /// "Thickclothes" here is a different string from the "ThickClothes" recipe name. Stacks with
    /// other names are skipped, and every counter keeps what it held before this call.
    /// </summary>
    public void CountTotalitems()
    {
        for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
        {
            Transform t = InventoryPannel.transform.GetChild(1).GetChild(i);
            if (t.childCount != 0)
            {
                if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Bread")
                {
                    BreadCount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Wood")
                {
                    woodcount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Stone")
                {
                    stonecount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Rope")
                {
                    ropecount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Rawhide")
                {
                    rawhidecount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Metal")
                {
                    metalcount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Fiber")
                {
                    fibercount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Leather")
                {
                    leathercount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Thickclothes")
                {
                    thickclothecount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "WoodBoard")
                {
                    woodboardcount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Screw")
                {
                    screwcount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
                else if (t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemName == "Meat")
                {
                    meatcount += t.transform.GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the storage list from the slots currently present and saves it. It is called
    /// through Invoke one second after each change.
    /// </summary>
    public void UpdateInventoryUser()
    {
        // Loads the storage list from Resources the first time it is needed.
        if (inventStroage == null)
        {
            inventStroage = Resources.Load<ItemDataBaseList>("InventoryStorage");
        }
        // Cleared first so the saved list matches the slots exactly, without items from earlier
        // saves.
        inventStroage.itemList.Clear();
        for (int i = 0; i < InventoryPannel.transform.GetChild(1).childCount; i++)
        {
            Transform t = InventoryPannel.transform.GetChild(1).GetChild(i);
            if (t.childCount != 0)
            {
                itemValue.Add(t.transform.GetChild(0).GetComponent<ItemOnObject>().item);
                inventStroage.itemList.Add(t.transform.GetChild(0).GetComponent<ItemOnObject>().item);

            }
        }
        SaveInventoryData();
    }

    /// <summary>
    /// Serializes the storage list with JsonHelper into "DataInventory" and writes PlayerPrefs to
    /// disk at once.
    /// </summary>
    public void SaveInventoryData()
    {
        string inventorydata = JsonHelper.ToJson<Item>(inventStroage.itemList.ToArray());
        PlayerPrefs.SetString("DataInventory", inventorydata);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads the saved inventory back and only logs each item's description. Nothing is restored
    /// into the slots.
    /// </summary>
    public void ReturnInventoryData()
    {
        string loaded = PlayerPrefs.GetString("DataInventory");
        Item[] newItemLists = JsonHelper.FromJson<Item>(loaded);
        foreach (var element in newItemLists)
        {
            UnityEngine.Debug.Log("Got: " + element.itemDesc);
        }
    }

    /// <summary>
    /// Sets every counter that CountTotalitems fills back to zero.
    /// </summary>
    public void ResetAllCounter()
    {
        BreadCount = 0;
        woodcount = 0;
        stonecount = 0;
        ropecount = 0;
        rawhidecount = 0;
        metalcount = 0;
        leathercount = 0;
        fibercount = 0;
        thickclothecount = 0;
        woodboardcount = 0;
        screwcount = 0;
        meatcount = 0;
    }
    /// <summary>
    /// Sets both static flags true. dailyrewardflg is cleared again in Start and whenever
    /// SpinItemsAdd grants a reward.
    /// </summary>
    public void PickupItemOnGround()
    {
        dailyrewardflg = true;
        pickupitemflag = true;
    }
    public void ItemDetailOnClick(int no)
    {
        // Takes a slot index under inventory child 1. The slot must hold a stack for its name to
        // be logged.
        Transform t = InventoryPannel.transform.GetChild(1).GetChild(no);
        print(t.GetChild(0).GetComponent<ItemOnObject>().item.itemName);
    }

    /// <summary>
    /// The fade runs for 1.5 seconds before loadscene starts loading.
    /// </summary>
    public void EndResultNextMission()
    {        
        Fadebackground.SetActive(true);
        Invoke("loadscene", 1.5f);

    }
    public void loadscene()
    {

        // A "LastMission" of 25 leads to the main menu. Otherwise the game scene loads again and
        // picks up the raised "Mission" in Awake.
        if (PlayerPrefs.GetInt("LastMission") == 25)
        {
            StartCoroutine(LoadingFun("MainMenu"));
        }
        else
        {
            StartCoroutine(LoadingFun("GamePlay"));
        }

    }
    /// <summary>
    /// Shows a random hint and its matching image, waits half a second, then loads the scene in the
    /// background while driving the fill bar.
    /// </summary>
    IEnumerator LoadingFun(string SceneName)
    {
        // With integer arguments the upper bound is exclusive, so hintno is 1 to 4. It picks both
        // the hint text and "Loading/" plus that number.
        int hintno = UnityEngine.Random.Range(1, 5);
        HintsLoading(hintno);
        LoadingImage.sprite = Resources.Load<Sprite>("Loading/" + hintno);
        LoadingImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);

        while (!operation.isDone)
        {

            // Async loading reports at most 0.9 until the scene activates, so progress is divided
            // by 0.9 to reach a full bar. For example, 0.45 fills half.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            LoadingFill.fillAmount = progress;
            yield return null;
        }



    }
    /// <summary>
    /// Adds itemvalue of itemid. An existing stack gets the amount through
    /// checkIfItemAllreadyExist. Otherwise a new slot is used if the item count is below width ×
    /// height, for example under 24 on a 6 by 4 grid. When neither applies, the inventory full
    /// message appears instead.
    /// </summary>
    public void additeminventory(int itemid, int itemvalue)
    {
        if (_inventory.checkIfItemAllreadyExist(itemid, itemvalue))
        {
            _inventory.updateDataBaseStroage();
        }
        else if (_inventory.ItemsInInventory.Count < _inventory.width * _inventory.height)
        {
            // After adding, the item list is refreshed and the stacking settings are applied
            // again.
            _inventory.addItemToInventory(itemid, itemvalue);
            _inventory.updateItemList();
            _inventory.stackableSettings();
        }
        else
        {
            InventoryFullDialoug();
        }
    }
    public void TaskDialougFun(string work)
    {
        SoundManager.Instance.ButtonSound();
        // Any value other than "Open" closes the dialog.
        if (work == "Open")
        {
            TaskDlg.SetActive(true);
        }
        else
        {
            TaskDlg.SetActive(false);
        }
    }
    public void MissionTaskbutton()
    {
        SoundManager.Instance.ButtonSound();
        GameObject type = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        // Switches the highlight between the "Mission" button and the "DailyTask" button. Their
        // sibling order is 0 and 1, which are the indexes this relies on.
        if (type.name == "Mission")
        {
            type.transform.GetChild(0).gameObject.SetActive(true);
            type.transform.parent.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        else if (type.name == "DailyTask")
        {
            type.transform.GetChild(0).gameObject.SetActive(true);
            type.transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Static and true at first. Start sets it false on each scene load.
    /// </summary>
    public static bool dailyrewardflg = true;

    /// <summary>
    /// Moves the nearest `number` entries from AllPoint into distance_list, taking them out of
    /// AllPoint. With fewer entries than `number`, it takes them all. For example, with
    /// distances 7, 3 and 5 and number 2, the first pass takes the entry at 3 and the second takes
    /// the entry at 5.
    /// </summary>
    public void FindDistance(List<GameObject> AllPoint, int number)
    {
        int index = 0;
        for (int i = 0; i < number && AllPoint.Count > 0; i++)
        {
            index = 0;
            // The first entry is the starting best. The strict comparison keeps the earliest of
            // equal distances.
            float distance = Vector3.Distance(AllPoint[0].transform.position, PlayerObj.transform.position);
            for (int j = 0; j < AllPoint.Count; j++)
            {
                if (Vector3.Distance(AllPoint[j].transform.position, PlayerObj.transform.position) < distance)
                {
                    distance = Vector3.Distance(AllPoint[j].transform.position, PlayerObj.transform.position);
                    index = j;
                }
            }
            distance_list.Add(AllPoint[index].transform);
            AllPoint.RemoveAt(index);
            // Logs the distance of the entry just taken.
            print(distance);
        }
    }
    /// <summary>
    /// Queues the three nearest wood pieces for automatic movement. WoodList shrinks by up to three
    /// on each call.
    /// </summary>
    public void autocollection()
    {
        CheckAllLists();
        FindDistance(WoodList, 3);
        automoveflag = true;
    }
    /// <summary>
    /// Sets the mission title and description for the saved mission and copies the description into
    /// the story panel. Mission 0 and missions above 25 leave the texts as they are.
    /// </summary>
    public void TasklistHandler()
    {
        if (PlayerPrefs.GetInt("Mission", 0) == 1)
        {
            MissionTextButton.text = "Find Friends and swim to shore.";
            MissionTextDescription.text = "Alas! Your ship sank and survived by swimming. Look around to find your partner Sofia, save her by swimming to the shore.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 2)
        {

            MissionTextButton.text = "Collect (10) Fruits";
            MissionTextDescription.text = "You’re survivor! To survive on this Island rely on fruits. For Fruits find bushes where you get apples that slowly restore your health.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 3)
        {
            MissionTextButton.text = "Collect (4) Coconuts";
            MissionTextDescription.text = "On lone Island you cannot survive without water! Coconuts are good source of water here on Island. Find coconuts with help of map.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 4)
        {
            MissionTextButton.text = "Go to the Island";
            MissionTextDescription.text = "Nearby, there is an Island full of resource and wild life. Follow the (GIVE HERE COLOUR) point that shows in map and reach to the island.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 5)
        {
            MissionTextButton.text = "Craft Stone Axe and cut 3 Trees.";
            MissionTextDescription.text = "Stone axe is used for cutting trees. For Crafting ‘Stone Axe’ collect (5) Woods, (3) Stones and (2) Plant Fibre.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 6)
        {

            MissionTextButton.text = "Craft Pick Axe and break 3 Rocks.";
            MissionTextDescription.text = "One Pick axe break  (3) Rocks ‘Pick Axe’ is used for breaking Rocks. For Pick axe collect (3) Woods, (5) Stone and (2) Plant Fiber. ";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 7)
        {

            MissionTextButton.text = "Collect 20 Fruits.";
            MissionTextDescription.text = "Fruits are great source of raw food and energy on this abandoned Island. For Fruits find bushes where you get apples that slowly restore your health.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 8)
        {
            MissionTextButton.text = "Cut 5 Trees.";
            MissionTextDescription.text = "Hi, Surviver! To survive on Island you need trees to build cottage. To cut trees, craft 'Stone Axe'. Each 'Stone Axe' can cut upto (3) trees.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 9)
        {
            MissionTextButton.text = "Craft 5 Ropes.";
            MissionTextDescription.text = "Ropes are used for binding things to survive on Island. For Ropes you need to find Fibre plants. Each Rope required (3) Fibre Plants.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 10)
        {
            MissionTextButton.text = "Break 10 Rocks.";
            MissionTextDescription.text = "To stay alive on this wild Island you break some Rocks! Craft ‘Pick Axe’ to break Rocks. Each ‘Pick Axe’ can break  (3) Rocks.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 11)
        {
            MissionTextButton.text = "Build a Storage Box";
            MissionTextDescription.text = "Survivor! At some  point on wild Island you will need ‘Storage Box’ to store things. To craft a ‘Storage Box’ collect (5) Ropes, (5)  Fibre Plants and (10) Woods.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 12)
        {
            MissionTextButton.text = "Build a Campfire.";
            MissionTextDescription.text = "You’re alone on Island! To cook raw meat and to keep wild animals away you need ‘Campfire’. To make ‘Campfire’ collect (10) woods, (10) stones, (5) Metal and (3) Ropes.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 13)
        {

            MissionTextButton.text = "Make a Knife and hunt 2 Rabbit";
            MissionTextDescription.text = "Staying alive is key on this Island. Knife is used for hunt. For Knife Collect (2) Woods, (2) Metal and (2) Plant Fibre.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 14)
        {
            MissionTextButton.text = "Build a Shelter";
            MissionTextDescription.text = "Without a ‘Shelter you cannot survive on this lone Island. For Shelter you need to Collect (10) Rope, (10) Plant Fiber, (20) Woods and (4) Rawhide. ";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 15)
        {

            MissionTextButton.text = "Hunt 5 Rabbits.";
            MissionTextDescription.text = "Rabbit’s meat is an easy source of energy. Hunt Rabbits for Food to restore your energy.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 16)
        {

            MissionTextButton.text = "Survive from a wave of Crocodile.";
            MissionTextDescription.text = "Sometimes it is tough to survive on Island.  Crafting a knife would be helpful and use it to save you from crocodiles.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 17)
        {

            MissionTextButton.text = "Craft a Bow&Arrow and Hunt (5) Deer.";
            MissionTextDescription.text = "Wild Animals everywhere and you need food to survive! Bow & Arrow is used For Hunt From long distance. For this you need to Collect (10) Woods, (5) Rope and (5) Metal.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 18)
        {

            MissionTextButton.text = "Make a Tanning Rack and make (5) leather.";
            MissionTextDescription.text = "Leather is essential while you stay on Island! Tanning Rack is used for making leather. For this you need to Collect (10) Woods and (10) Rope.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 19)
        {

            MissionTextButton.text = "Hunt 10 Deer’s.";
            MissionTextDescription.text = "For Hunting Deer  you should have a Bow & Arrow or Knife. Find it in your crafting items or make new one.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 20)
        {
            MissionTextButton.text = "Make 10 Leathers.";
            MissionTextDescription.text = "Leathers are used to make Thick Clothes. For this you need to Collect Rawhide and put it into the Tanning Rack.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 21)
        {
            MissionTextButton.text = "Craft (5) Thick Clothes.";
            MissionTextDescription.text = "Thick Clothes are used for making Clothes. For this you need to Collect (3) Leather and Plant (3) Fiber.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 22)
        {

            MissionTextButton.text = "Make Clothes For Eric";
            MissionTextDescription.text = "Bugs everywhere! To save your skin from bugs you need clothes. To get clothes, Collect (20) Plant Fibre, (10) Leather  and (20) Thick Clothes.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 23)
        {

            MissionTextButton.text = "Make Clothes For Sophia.";
            MissionTextDescription.text = "Finally, you found Sophia, your partner! Get her clothes by collecting (20) Plants Fibre,(10) Leather and (20) Thick Clothes.";
            StoryPannelText.text = MissionTextDescription.text;

        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 24)
        {
            MissionTextButton.text = "Survive from a wave of Wolves.";
            MissionTextDescription.text = "Wolves are real challenge here on this silent Island! Keep them away from you. You should Craft a Knife or Bow & Arrow to save yourself from Wolves.";
            StoryPannelText.text = MissionTextDescription.text;
        }
        else if (PlayerPrefs.GetInt("Mission", 0) == 25)
        {

            MissionTextButton.text = "Collect 5 Screws.";
            MissionTextDescription.text = "Seashore brings the screws. Screws are used to build a Boat. Follow the (GIVE HERE COLOUR) point that shows in map to find Screws.";
            StoryPannelText.text = MissionTextDescription.text;
        }

    }
    /// <summary>
    /// Shows the help for the clicked resource button. Child 1 of each sibling button is hidden,
    /// starting at sibling 1, then the clicked button's child 1 is shown and the help dialog opens
    /// with its text and image.
    /// </summary>
    public void DetailTaskHandler()
    {
        SoundManager.Instance.ButtonSound();
        GameObject type = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;

        // The "Mission" button only shows its own detail and hides the task description panel. It
        // does not open the help dialog.
        if (type.name == "Mission")
        {
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.transform.parent.gameObject.SetActive(false);
        }
        else if (type.name == "Apple")
        {

            // Starts at 1, so sibling 0 keeps its state.
            for (int i = 1; i < type.transform.parent.childCount; i++)
            {
                type.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "Apple! Eat apple if you feel hungry on island. You can find Apple under green Bushes on ground. ";
            HelpDialoug.SetActive(true);
            // The sprite path uses the button name, so each button name needs a matching "Hints/"
            // sprite.
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + type.name);
            HelpText.text = TaskTextDescription.text;

        }
        else if (type.name == "Coconut")
        {

            for (int i = 1; i < type.transform.parent.childCount; i++)
            {
                type.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "Coconut! quench your thirst by having yourself Coconut. You can get coconuts by cutting coconut trees. ";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + type.name);
            HelpText.text = TaskTextDescription.text;

        }
        else if (type.name == "Fiber")
        {
            for (int i = 1; i < type.transform.parent.childCount; i++)
            {
                type.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "Fiber! It helps to make ropes. Good source to find fiber is on open ground.";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + type.name);
            HelpText.text = TaskTextDescription.text;

        }
        else if (type.name == "Metal")
        {
            for (int i = 1; i < type.transform.parent.childCount; i++)
            {
                type.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "Metal! To survive you need metal to make knife, Campfire and Bow and Arrow. Metal is found under Rocks and near wall of mountains.";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + type.name);
            HelpText.text = TaskTextDescription.text;

        }
        else if (type.name == "Stone")
        {
            for (int i = 1; i < type.transform.parent.childCount; i++)
            {
                type.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "Stone! With Stone you can make Wood-Axe, Pick-Axe and to make Box. Stone usually found on ground and by breaking Rocks.";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + type.name);
            HelpText.text = TaskTextDescription.text;

        }
        else if (type.name == "Wood")
        {
            for (int i = 1; i < type.transform.parent.childCount; i++)
            {
                type.transform.parent.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            type.transform.GetChild(1).gameObject.SetActive(true);
            TaskTextDescription.text = "Wood!  Wood helps in Campfire and Storage Box. You find wood on ground or by cutting trees. ";
            HelpDialoug.SetActive(true);
            HelpImage.sprite = Resources.Load<Sprite>("Hints/" + type.name);
            HelpText.text = TaskTextDescription.text;
        }
    }
    /// <summary>
    /// Grants one unit of an item for spin results 1 to 6. Any other value grants nothing. The key
    /// is deleted either way, so a result is claimed only once.
    /// </summary>
    public void SpinItemsAdd()
    {

        print(PlayerPrefs.GetInt("SpinValue"));
        if (PlayerPrefs.GetInt("SpinValue") == 1)
        {
            dailyrewardflg = false;
            additeminventory(36, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 2)
        {
            dailyrewardflg = false;
            additeminventory(46, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 3)
        {
            dailyrewardflg = false;
            additeminventory(37, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 4)
        {
            dailyrewardflg = false;
            additeminventory(45, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 5)
        {
            dailyrewardflg = false;
            additeminventory(43, 1);
        }
        else if (PlayerPrefs.GetInt("SpinValue") == 6)
        {
            dailyrewardflg = false;
            additeminventory(40, 1);
        }
        PlayerPrefs.DeleteKey("SpinValue");
    }

    public void GernericFun(string action)
    {
        SoundManager.Instance.ButtonSound();
        // "Skip" and the fallback branch both set time scale back to 1. "Pause" only opens the
        // dialog and leaves the time scale unchanged here.
        if (action == "Skip")
        {
            StoryPannel.SetActive(false);
            Time.timeScale = 1;
        }
        else if (action == "Pause")
        {
            PasueDlg.SetActive(true);
        }
        else if (action == "MainMenu")
        {
            StartCoroutine(LoadingFun("MainMenu"));
        }
        else if (action == "TaskDone")
        {
            // Closing the task done dialog moves on to the next mission through the fade and
            // reload.
            TaskDoneDlg.SetActive(false);
            EndResultNextMission();

        }
        else
        {
            PasueDlg.SetActive(false);
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Raises the saved mission right away. The task done dialog then lets the player move on.
    /// CraftingItems guards its repeatable crafts with IsInvoking so that one press raises the
    /// mission only once.
    /// </summary>
    public void OpenTaskDone()
    {
        PlayerPrefs.SetInt("Mission", PlayerPrefs.GetInt("Mission") + 1);
        TaskDoneDlg.SetActive(true);
    }
    /// <summary>
    /// Switches between "Mannual" and "Auto" pick modes. With no saved key the default "Mannual"
    /// applies, so the first press turns auto pick on and colours the button green.
    /// </summary>
    public void AutoPickItemHandler()
    {
        SoundManager.Instance.ButtonSound();
        print(PlayerPrefs.GetString("PickItemMode"));
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {           
            PlayerPrefs.SetString("PickItemMode", "Auto");
            AutoImage.color = Color.green;
        }
        else if (PlayerPrefs.GetString("PickItemMode") == "Auto")
        {
            PlayerPrefs.SetString("PickItemMode", "Mannual");
            AutoImage.color = Color.white;
        }
    }

    /// <summary>
    /// Each press switches the flag and plays the other animation. With the flag starting false,
    /// the first press plays "CloseBar" and the second plays "OpenBar", which mirrors the arrow
    /// icon with an x scale of −1.
    /// </summary>
    public void BarController()
    {
        SoundManager.Instance.ButtonSound();
        if (OpenBarFlag)
        {
            OpenBar.Play("OpenBar");
            OpenBarFlag = false;
            OpenBar.gameObject.transform.GetChild(1).GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
        }
        else if (!OpenBarFlag)
        {
            OpenBar.Play("CloseBar");
            OpenBarFlag = true;
            OpenBar.gameObject.transform.GetChild(1).GetChild(0).localScale = Vector3.one;
        }
    }

    public void ButtonSounds()
    {
        SoundManager.Instance.ButtonSound();
    }

    /// <summary>
    /// Reuses the free text notification child 7 for the full inventory message and clears it after
    /// two seconds.
    /// </summary>
    public void InventoryFullDialoug()
    {
        ItemCraftNotificationdlg.SetActive(true);
        ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
        NotifcationText.text = "InventoryFull....!";
        Invoke("ErrorDlg", 2f);
    }

    /// <summary>
    /// Fills the star bar for ratings 1 to 5. Only 5 saves "RateUS", which stops future prompts,
    /// and opens the store page. The dialog closes a quarter second after any rating.
    /// </summary>
    public void RateUsHandler(int val)
    {
        SoundManager.Instance.ButtonSound();
        if (val == 1)
        {
            RateusFill.fillAmount = 0.21f;
        }
        else if (val == 2)
        {
            RateusFill.fillAmount = 0.40f;
        }
        else if (val == 3)
        {
            RateusFill.fillAmount = 0.60f;
        }
        else if (val == 4)
        {
            RateusFill.fillAmount = 0.79f;
        }
        else if (val == 5)
        {
            RateusFill.fillAmount = 1f;
            PlayerPrefs.SetString("RateUS", "Yes");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.talsanor.survivalisland.fightforsurvival.free");
        }
        Invoke("Rate", 0.25f);
    }
    public void Rate()
    {
        RateUsDialoug.SetActive(false);
    }

    /// <summary>
    /// Values outside 1 to 5 leave the hint text unchanged.
    /// </summary>
    public void HintsLoading(int val)
    {
        if (val == 1)
        {
            HintTextLoading.text = "Hint:- Apple! Eat apple if you feel hungry on island. You can find Apple under green Bushes on ground.";
        }
        else if (val == 2)
        {
            HintTextLoading.text = "Hint:- Coconut! quench your thirst by having yourself Coconut. You can get coconuts by cutting coconut trees.";
        }
        else if (val == 3)
        {
            HintTextLoading.text = "Hint:- Wood!  Wood helps in Campfire and Storage Box. You find wood on ground or by cutting trees.";
        }
        else if (val == 4)
        {
            HintTextLoading.text = "Hint:- Stone! With Stone you can make Wood-Axe, Pick-Axe, shelter and to make Box. Stone usually found near Big Rocks.";

        }
        else if (val == 5)
        {
            HintTextLoading.text = "Hint:- Fiber! It helps to make ropes. Good source to find fiber is on open ground.";
        }
    }
    /// <summary>
    /// "Open" hides the inventory and craft panels and sets flaghandlebuttons so that Update fixes
    /// the tab highlights on the next frame. Any other value closes the dialog and the tab bar.
    /// </summary>
    public void InAppHandler(string act)
    {
        SoundManager.Instance.ButtonSound();
        if (act == "Open")
        {
            InventoryPannel.gameObject.SetActive(false);
            CraftDlg.SetActive(false);
            flaghandlebuttons = true;
            InappDialoug.SetActive(true);

        }
        else
        {            
            InappDialoug.SetActive(false);
            InventoryPannel.transform.parent.GetChild(3).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows a video ad and grants the named reward. It needs network reachability, the
    /// LoadPlayAreaADs.toogle switch and a ready ad, and each failure has its own message. The
    /// reward is given in the same call that starts the ad, with no wait for a result.
    /// </summary>
    public void WatchVideoAdded(string actions)
    {
        try
        {
            SoundManager.Instance.ButtonSound();
            if (Application.internetReachability != NetworkReachability.NotReachable && LoadPlayAreaADs.toogle)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    // Thirst and hunger are adjusted by −20 with the same floor rule as in
                    // HandleConsumeItems. Health heals by 10 only below 100, and "Rawhide" adds
                    // one unit of item 41.
                    if (actions == "Thirst")
                    {
                        if (fps.thirstPoints - 2 > 0)
                        {
                            fps.UpdateThirst(-20.0f);
                        }
                        else
                        {
                            fps.UpdateThirst(-fps.thirstPoints);
                        }
                    }
                    else if (actions == "Hunger")
                    {
                        if (fps.hungerPoints - 2 > 0)
                        {
                            fps.UpdateHunger(-20.0f);
                        }
                        else
                        {
                            fps.UpdateHunger(-fps.hungerPoints);
                        }
                    }
                    else if (actions == "Health")
                    {
                        if (fps.hitPoints < 100)
                        {
                            fps.HealPlayer(10.0f, false);
                        }
                    }
                    else if (actions == "Rawhide")
                    {
                        additeminventory(41, 1);
                    }

                }
                else
                {
                    ItemCraftNotificationdlg.SetActive(true);
                    ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                    NotifcationText.text = "Video Not Available";
                    Invoke("ErrorDlg", 2f);
                }
            }
            else
            {
                ItemCraftNotificationdlg.SetActive(true);
                ItemCraftNotificationdlg.transform.GetChild(7).gameObject.SetActive(true);
                NotifcationText.text = "Internet is Not Available at this moments";
                Invoke("ErrorDlg", 2f);
            }
        }
        catch(Exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Maps each pack name to one or more additeminventory calls with fixed item ids and amounts.
    /// An unknown name adds nothing, and a full inventory shows its message once for each item that
    /// does not fit.
    /// </summary>
    public void InappAdded(string names)
    {
        if (names == "Apples")
        {
            additeminventory(36, 20);
        }
        else if (names == "Coconut1")
        {
            additeminventory(37, 20);
        }
        else if (names == "Coconut2")
        {
            additeminventory(37, 50);
        }
        else if (names == "Pack1")
        {
            additeminventory(36, 20);
            additeminventory(37, 30);
            additeminventory(49, 4);
        }
        else if (names == "Woods")
        {
            additeminventory(45, 20);
        }
        else if (names == "Stones")
        {
            additeminventory(43, 20);
        }
        else if (names == "Fibers")
        {
            additeminventory(38, 30);
        }
        else if (names == "Pack2")
        {
            additeminventory(45, 20);
            additeminventory(43, 20);
            additeminventory(38, 30);
            additeminventory(40, 20);
        }
        else if (names == "Metals")
        {
            additeminventory(40, 10);
        }
        else if (names == "CookedMeats")
        {
            additeminventory(49, 5);
        }
        else if (names == "RawHides")
        {
            additeminventory(41, 10);
        }
        else if (names == "Pack3")
        {
            additeminventory(40, 10);
            additeminventory(49, 10);
            additeminventory(41, 10);
            additeminventory(39, 5);
        }

    }

    /// <summary>
    /// Sets up the tutorial for the current stage. Mission 1 without "Tutorial1" focuses the
    /// minimap, mission 1 with it but without "Tutorial2" hides the later buttons, and mission 2
    /// without "Tutorial2" focuses the jump button.
    /// </summary>
    public void TutorialSystemHandleFunction()
    {
        if (PlayerPrefs.GetInt("Mission") == 1)
        {
            if (!PlayerPrefs.HasKey("Tutorial1"))
            {
                MiniMapArrowTutorial.SetActive(true);
                // Enables the tutorial handler on every button and shows only the one named
                // "MiniMap - BackGround".
                for (int i = 0; i < tutorialButtons.Length; i++)
                {
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    if (tutorialButtons[i].name != "MiniMap - BackGround")
                    {
                        tutorialButtons[i].SetActive(false);
                    }
                    else
                    {
                        tutorialButtons[i].SetActive(true);
                        tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                    }
                }

            }
            else if (!PlayerPrefs.HasKey("Tutorial2"))
            {
                // Buttons from index 4 on stay hidden until the second tutorial, which brings them
                // back one at a time.
                for (int i = 4; i < tutorialButtons.Length; i++)
                {
                   tutorialButtons[i].SetActive(false);                   
                }
            }

        }
        if (PlayerPrefs.GetInt("Mission") == 2 && (!PlayerPrefs.HasKey("Tutorial2")))
        {
            // The knife is granted for this tutorial through setweapons without saving
            // "KnifeHave".
            knifflag = true;
            setweapons();
            JumpArrowTutorial.SetActive(true);
            // Sets the alpha channel of the inventory, craft, in-app and task backgrounds to 255.
            Color inventorycolor = InventoryPannel.GetComponent<Image>().color;
            inventorycolor.a = 255;
            InventoryPannel.GetComponent<Image>().color = inventorycolor;

            Color craftcolor = CraftDlg.transform.GetChild(0).GetComponent<Image>().color;
            craftcolor.a = 255;
            CraftDlg.transform.GetChild(0).GetComponent<Image>().color = craftcolor;

            Color inappcolor = InappDialoug.GetComponent<Image>().color;
            inappcolor.a = 255;
            InappDialoug.GetComponent<Image>().color = inappcolor;

            Color taskcolor = TaskDlg.GetComponent<Image>().color;
            taskcolor.a = 255;
            TaskDlg.GetComponent<Image>().color = taskcolor;

            // Indexes 0 to 3 are left untouched. From index 4 up, only "Button-Jump" stays
            // visible, and every one of those gets its tutorial handler enabled.
            for (int i = 4; i < tutorialButtons.Length; i++)
            {
                tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                if (tutorialButtons[i].name != "Button-Jump")
                {
                    tutorialButtons[i].SetActive(false);
                }
                else
                {
                    tutorialButtons[i].SetActive(true);
                    tutorialButtons[i].GetComponent<TutorialHandler>().enabled = true;
                }
            }
        }
    }

}
