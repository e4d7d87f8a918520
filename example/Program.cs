// The start: does the Unity engine's part for the main menu and no more. It builds the menu scene
// (objects, components and fields as the scene holds them), runs every Awake then every Start,
// runs frames and coroutines, and routes typed commands from standard input:
//   <LevelSelectManager method> [argument]   click <path>   wait <seconds>   show <path>
// Arguments "name=value" give state before the menu loads: a GlobalVariables field is set as the
// previous scene would leave it, any other name is a saved PlayerPrefs value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MO.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One Button is made per name under languageButtonsHolder, each with an Animator child named
    /// "Toggle", and the children keep the order of this array.
    /// </summary>
    static readonly string[] languageButtons = { "English", "French", "German", "Russian", "Italian", "Spanish", "Portuguese", "Turkish",
        "Dutch", "Danish", "Finnish", "Swedish", "Serbian", "Indonesian", "Ukrainian" };

    /// <summary>
    /// Order matters here: saved values go into PlayerPrefs before the persistent object's Awake
    /// reads them, and GlobalVariables fields are set after that Awake so it cannot overwrite them.
    /// Then the scene is built, every Awake and Start runs, one frame passes, and commands run
    /// until standard input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        // With the invariant culture, float.Parse in "wait" and each Convert.ChangeType read "0.5"
        // as one half on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        // Split('=', 2) cuts only at the first '=', so a value may hold '='. Any name that is not
        // a public static GlobalVariables field is stored as a PlayerPrefs string; for example,
        // "Language=fr" saves "Language" as "fr" before LanguageManager.Awake reads it.
        foreach (string[] pair in args.Select(arg => arg.Split('=', 2)).Where(pair => GivenField(pair[0]) == null))
        {
            PlayerPrefs.SetString(pair[0], pair[1]);
        }

        PlayerPrefs.Save();

        // The persistent object comes from the game's first scene, so it is awake before the menu loads.
        GameObject persistent = Make("GlobalVariables", null, typeof(GlobalVariables), typeof(LanguageManager), typeof(TipsManager), typeof(NotificationsManager));
        Engine.loaded = true;
        // GlobalVariables.Awake must run now, because BuildMenuScene sizes the worlds, levels and
        // location thumbnails from levelTypes and levelLocations.
        Engine.Behaviours(persistent.transform).ForEach(Engine.Awake);

        // For example, "selectedWorld=2" becomes the int 2 and "returnedFromGameplay=true" becomes
        // the bool true, each converted to the field's own type.
        foreach (string[] pair in args.Select(arg => arg.Split('=', 2)).Where(pair => GivenField(pair[0]) != null))
        {
            FieldInfo field = GivenField(pair[0]);
            field.SetValue(null, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
        }

        BuildMenuScene();

        // Script execution order: LevelSelectManager after everything it reads.
        List<MonoBehaviour> behaviours = GameObject.roots.ToList().SelectMany(root => Engine.Behaviours(root.transform))
            .OrderBy(behaviour => behaviour is LevelSelectManager).ToList();
        // Each Awake runs before any Start, as the engine does for a loaded scene.
        behaviours.ForEach(Engine.Awake);
        behaviours.ForEach(Engine.Start);
        Engine.Frame();

        string line;

        // When the input ends, the final Save keeps whatever the commands wrote to PlayerPrefs.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns null when no public static field has exactly this name, since GetField is
    /// case-sensitive. That null is what sends an argument to PlayerPrefs instead.
    /// </summary>
    static FieldInfo GivenField(string name)
    {
        return typeof(GlobalVariables).GetField(name, BindingFlags.Public | BindingFlags.Static);
    }

    static void Run(string line)
    {
        // Splitting into at most two words keeps the argument whole, so a path or value may
        // contain spaces.
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);

        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }

        try
        {
            if (words[0] == "wait")
            {
                // Seconds become a frame count at the current deltaTime. If deltaTime were 0.02,
                // "wait 1" would run 50 frames, and "wait 0.005" rounds 0.25 down to 0, which runs
                // no frame.
                for (int frames = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); frames > 0; frames--)
                {
                    Engine.Frame();
                }

                return;
            }

            if (words[0] == "show")
            {
                // Show prints and returns without running a frame.
                Show(GameObject.Search(words[1], false).transform);
                return;
            }

            if (words[0] == "click")
            {
                // Invoking onClick calls the button's listeners directly, as a tap would; for
                // example, the Start button reaches PlayButtonPressed.
                GameObject.Search(words[1], false).GetComponent<Button>().onClick.Invoke();
            }
            else
            {
                // Any other first word names a public LevelSelectManager method, and the one
                // argument word is converted to each parameter's type. A method with no parameters
                // ignores the argument. An unknown name or a missing argument ends up in the catch
                // below as an error line.
                MethodInfo method = typeof(LevelSelectManager).GetMethod(words[0]);
                object[] arguments = method.GetParameters().Select(parameter => Convert.ChangeType(words[1], parameter.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                object result = method.Invoke(LevelSelectManager.levelSelectManager, arguments);

                // A method that returns IEnumerator runs as a coroutine on the manager, so it
                // advances over the frames of later commands. A void method returns null and
                // prints nothing.
                if (result is IEnumerator)
                {
                    LevelSelectManager.levelSelectManager.StartCoroutine((IEnumerator)result);
                }
                else if (result != null)
                {
                    Engine.Print(result.ToString());
                }
            }

            // Each click or method call is followed by one frame, so its effects show up before
            // the next command.
            Engine.Frame();
        }
        catch (Exception exception)
        {
            // Errors are printed, not thrown, so one bad line does not end the session. A
            // TargetInvocationException is unwrapped to show the invoked method's own message.
            Engine.Print("error: " + line + ": " + (exception is TargetInvocationException ? exception.InnerException : exception).Message);
        }
    }

    /// <summary>Prints the object and everything under it: active state and what each component holds.</summary>
    static void Show(Transform shown)
    {
        foreach (Transform transform in shown.Descendants())
        {
            // The path is cut to start at the shown object's name. If Path joins names with '/',
            // showing "Canvas/SettingsMenu" (19 characters, name 12) cuts at 7 and prints
            // "SettingsMenu/ResetButton" for its child.
            List<string> parts = new List<string> { transform.Path().Substring(shown.Path().Length - shown.name.Length), "active=" + transform.gameObject.activeSelf };

            foreach (Component component in transform.gameObject.GetComponents())
            {
                parts.Add(component.Describe());

                // Only the game's own scripts, those in LevelSelectManager's assembly, also list
                // public instance and static fields of simple types. A GlobalVariables component
                // therefore prints tables such as levelStars.
                if (component.GetType().Assembly == typeof(LevelSelectManager).Assembly)
                {
                    parts.AddRange(component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                        .Where(field => Simple(field.FieldType)).Select(field => field.Name + "=" + Format(field.GetValue(component))));
                }
            }

            // A Describe that returns null adds nothing to the line.
            Engine.Print(string.Join(" ", parts.Where(part => part != null)));
        }
    }

    static bool Simple(Type type)
    {
        if (type.IsPrimitive || type == typeof(string))
        {
            return true;
        }

        // An array is judged by its element type, and another generic type by its first type
        // argument. For example, List<int>[] has the element List<int>, whose argument int is
        // primitive, so it counts as simple.
        Type element = type.IsArray ? type.GetElementType() : (type.IsGenericType ? type.GetGenericArguments()[0] : null);
        return element != null && typeof(IEnumerable).IsAssignableFrom(type) && Simple(element);
    }

    static string Format(object value)
    {
        // Strings are tested first because a string is also IEnumerable and would otherwise print
        // as a list of characters.
        if (value is string)
        {
            return "\"" + value + "\"";
        }

        // Lists print recursively: a List<int> holding 3 and -1 prints "[3,-1]", true prints
        // "True", and null prints an empty string.
        return value is IEnumerable ? "[" + string.Join(",", ((IEnumerable)value).Cast<object>().Select(Format)) + "]" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        // With a null parent the object stays a scene root; components are added in the order
        // given.
        GameObject made = new GameObject(name);

        if (parent != null)
        {
            made.transform.SetParent(parent);
        }

        foreach (Type type in components)
        {
            made.AddComponent(type);
        }

        return made;
    }

    /// <summary>
    /// Gives each public field of a scene script that the builder left empty an object of its own,
    /// named after the field, under the script's object.
    /// </summary>
    static T Fill<T>(T owner) where T : Component
    {
        // Only fields that are still null are touched, so each reference the builder set by hand
        // survives. That is why Fill(controler) runs after those assignments. Fields of other
        // types, such as arrays and sprites, stay null.
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(field => field.GetValue(owner) == null))
        {
            if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Transform))
            {
                GameObject made = Make(field.Name, owner.transform);
                field.SetValue(owner, field.FieldType == typeof(GameObject) ? (object)made : made.transform);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                Component made = Make(field.Name, owner.transform).AddComponent(field.FieldType);
                // A Component field whose name contains "Header" gets the "UpperCase" tag and
                // every other gets "Untagged".
                made.tag = field.Name.Contains("Header") ? "UpperCase" : "Untagged";
                field.SetValue(owner, made);

                if (made is AudioSource)
                {
                    ((AudioSource)made).clip = new AudioClip { name = field.Name };
                }
                else if (field.Name.EndsWith("FillImage"))
                {
                    ((Image)made).fillAmount = 0f;
                }
            }
        }

        return owner;
    }

    static Sprite[] Sprites(string name, int count)
    {
        // Names are numbered from 1: Sprites("World", 3) gives World1, World2 and World3.
        return Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();
    }

    /// <summary>The menu scene: one World card and one LevelsHolder per world of GameData.xml.</summary>
    static void BuildMenuScene()
    {
        Fill(Make("SoundManager", null, typeof(SoundManager)).GetComponent<SoundManager>());
        Make("AssetBundleManager", null, typeof(AssetBundleManager));
        Make("LevelSelectManager", null, typeof(LevelSelectManager));

        GameObject canvas = Make("Canvas", null, typeof(LevelSelectControler), typeof(MenuManager));
        LevelSelectControler controler = canvas.GetComponent<LevelSelectControler>();
        controler.menuManager = canvas.GetComponent<MenuManager>();
        // The start menu is the current menu when the scene begins.
        controler.menuManager.currentMenu = Make("StartMenu", canvas.transform, typeof(Animator));

        controler.worldsScrollRectHolder = Make("worldsScrollRectHolder", Make("WorldsScrollRect", canvas.transform, typeof(ScrollRect)).transform, typeof(ScrollRectSnapController));
        controler.levelsScrollRectsHolder = Make("levelsScrollRectsHolder", canvas.transform);

        for (int i = 0; i < GlobalVariables.levelTypes.Length; i++)
        {
            // One card is made per world of levelTypes, named from 1 and placed 700 units apart on
            // x: World1 at 0, World2 at 700.
            GameObject world = Make("World" + (i + 1), controler.worldsScrollRectHolder.transform, typeof(Animator), typeof(Canvas), typeof(GraphicRaycaster), typeof(WorldInterface));
            world.transform.localPosition = new Vector3(i * 700f, 0f, 0f);
            world.GetComponent<Animator>().state = "Empty";
            WorldInterface worldInterface = Fill(world.GetComponent<WorldInterface>());

            // Eleven icons, types 0 to 10, cover every level type value, and each has a CoverImage
            // child.
            for (int type = 0; type <= 10; type++)
            {
                Make("CoverImage", Make("GameplayIcon" + type, worldInterface.gameplayIconsHolder, typeof(Image)).transform, typeof(Image));
            }

            GameObject levelsHolder = Make("LevelsHolder" + (i + 1), controler.levelsScrollRectsHolder.transform);
            GameObject holder = Make("Holder", levelsHolder.transform, typeof(ScrollRectSnapController));
            // The ad holder is made right after Level1, so it is child 1 of Holder: Level1 at 0,
            // NativeAdHolder at 1, Level2 at 2.
            holder.GetComponent<ScrollRectSnapController>().nativeAdIndex = 1;

            for (int j = 0; j < GlobalVariables.levelTypes[i].Count; j++)
            {
                GameObject level = Make("Level" + (j + 1), holder.transform, typeof(Animator), typeof(Canvas), typeof(GraphicRaycaster), typeof(LevelInterface));
                // This builds the Icon and IconAnimation chain that
                // LevelInterface.gameplayIconHolder expects at child 0 of child 0.
                Make("IconAnimation", Make("Icon", Fill(level.GetComponent<LevelInterface>()).gameplayIconHolder, typeof(Image)).transform, typeof(Animator));

                if (j == 0)
                {
                    Make("NativeAdHolder", Make("NativeAdHolder", holder.transform, typeof(Canvas), typeof(GraphicRaycaster)).transform, typeof(FacebookNativeAd));
                }
            }

            // The spacing counts the ad holder too, so Level1 sits at 0, the ad at 600 and Level2
            // at 1200.
            for (int k = 0; k < holder.transform.childCount; k++)
            {
                holder.transform.GetChild(k).localPosition = new Vector3(k * 600f, 0f, 0f);
            }

            levelsHolder.SetActive(false);
        }

        controler.ListaThumbnailovaZaSvetoveIChaptere = Sprites("World", GlobalVariables.levelTypes.Length);
        // The count is the highest location number used, so 1-based locations fit. Locations {1,3}
        // and {2} give Location1 to Location3.
        controler.ListaThumbnailovaZaLokacije = Sprites("Location", GlobalVariables.levelLocations.SelectMany(locations => locations).Max());

        controler.coinsNumber = Make("coinsNumber", Make("Counter", Make("CoinsBar", canvas.transform, typeof(Canvas), typeof(GraphicRaycaster)).transform).transform, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();

        controler.loadingHolder = Make("loadingHolder", canvas.transform, typeof(LoadingControler));
        Make("LoadingTransition", controler.loadingHolder.transform, typeof(Animator));

        // Fill creates the loading controller's gameplayIconsHolder, which then receives one
        // Animator icon per level type.
        Transform loadingIcons = Fill(controler.loadingHolder.GetComponent<LoadingControler>()).gameplayIconsHolder;

        for (int type = 0; type <= 10; type++)
        {
            Make("GameplayIcon" + type, loadingIcons, typeof(Animator));
        }

        controler.plusCoinsHolder = Make("plusCoinsHolder", canvas.transform);
        Make("PlusCoins", controler.plusCoinsHolder.transform, typeof(Animator));

        controler.languageButtonsHolder = Make("languageButtonsHolder", canvas.transform);

        foreach (string language in languageButtons)
        {
            Make("Toggle", Make(language, controler.languageButtonsHolder.transform, typeof(Button)).transform, typeof(Animator));
        }

        controler.startCrossPromotionHolder = Make("startCrossPromotionHolder", canvas.transform, typeof(StartCrossPromotion));
        controler.crossPromotionPanel = Make("crossPromotionPanel", canvas.transform, typeof(ExitCrossPromotion), typeof(Animator));

        // ExitCrossPromotion derives from StartCrossPromotion, so both promotions get three
        // AppName texts in one loop.
        foreach (StartCrossPromotion promotion in new[] { controler.startCrossPromotionHolder.GetComponent<StartCrossPromotion>(), controler.crossPromotionPanel.GetComponent<ExitCrossPromotion>() })
        {
            promotion.appNameTexts = Enumerable.Range(1, 3).Select(i => Make("AppName" + i, promotion.transform, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>()).ToArray();
        }

        controler.ratePopup = Make("ratePopup", canvas.transform, typeof(Animator));
        controler.rateStarImagesFrom1to5 = Enumerable.Range(1, 5).Select(i => Make("RateStar" + i, controler.ratePopup.transform, typeof(Image)).GetComponent<Image>()).ToArray();

        foreach (Image star in controler.rateStarImagesFrom1to5)
        {
            // Every rate star starts grey.
            star.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        // Every controller reference still null, including the menus, popups, animators and texts
        // used below, now gets an object of its own.
        Fill(controler);

        GameObject settings = Make("SettingsMenu", canvas.transform);
        Make("Panel", Make("ResetButton", settings.transform).transform, typeof(Button));
        Make("ResetProgressButton", settings.transform, typeof(Button));

        // These menus come from Fill without components, so their Animators are added here.
        foreach (GameObject menu in new[] { controler.levelSelectMenu, controler.shopPopup, controler.watchVideoPopup, controler.pleaseUpdateGamePopup, controler.downloadingPopup, controler.noInternetPopup })
        {
            menu.AddComponent<Animator>();
        }

        foreach (GameObject hidden in new[] { controler.clickBlocker, controler.loadingHolder, controler.plusCoinsHolder, controler.crossPromotionPanel, controler.ratePopup, controler.levelSelectMenu,
            controler.shopPopup, controler.watchVideoPopup, controler.pleaseUpdateGamePopup, controler.downloadingPopup, controler.noInternetPopup, controler.coinsPack2Holder, controler.coinsPack3Holder })
        {
            hidden.SetActive(false);
        }

        // The sound and music toggles start in their ON state.
        controler.toggleSoundAnimator.state = "ToggleSwitchON";
        controler.toggleMusicAnimator.state = "ToggleSwitchON";
        controler.startButton.onClick.AddListener(() => LevelSelectManager.levelSelectManager.PlayButtonPressed());
    }
}
