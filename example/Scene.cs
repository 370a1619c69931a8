/*
 * Builds the game's scene from code on each call. It resets Host, sets a 1920 by 1080 screen and
 * seeds Random, then creates the Core root, the menu camera with its start and shop screens, and
 * the game camera with its HUD, player, track and buttons, wiring their fields directly. Every
 * script goes through Script, which records it, so FillEmptyFields can then give each field that
 * is still unset a placeholder. At the end only Core and MenuCamera are activated; GameCamera
 * stays inactive.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Runner;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene that the engine would load. Objects are built inactive, their
/// fields set as the inspector would, then activated. Art and sound are blank placeholders named
/// after their fields.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Each script added during the current Build. The list is cleared at the start of every Build,
    /// so a relaunch fills only the new scene's fields.
    /// </summary>
    static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    /// <summary>
    /// The seed defaults to 1 and relaunch passes none, so each build replays the same Random
    /// sequence, including RLevel's random choice of segments.
    /// </summary>
    public static void Build(int seed = 1)
    {
        Host.Reset();
        Host.SetScreen(1920, 1080);
        UnityEngine.Random.InitState(seed);
        scripts.Clear();

        GameObject core = Root("Core");
        Core coreScript = Script<Core>(core);
        Script<SoundsController>(core);
        Script<AdShow>(core);
        Script<FPSDisplay>(core);
        // skin_0 to skin_6, one per entry of MHUD.listEzhInfo, indexed by its ezhSkin.
        coreScript.listSkinEzh = Sprites("skin_", 7);

        GameObject menuCamera = Root("MenuCamera");
        menuCamera.transform.position = new Vector3(0, 0, -10);
        menuCamera.AddComponent<Camera>();
        MHUD mhud = Script<MHUD>(menuCamera);
        mhud.listNumbersGrey = Sprites("grey_", 10);
        mhud.listNumbersRed = Sprites("red_", 10);
        mhud.listNumbersGreen = Sprites("green_", 10);
        mhud.listNumbersYellow = Sprites("yellow_", 10);
        mhud.listNumbersBlue = Sprites("blue_", 10);
        mhud.listNumbersPurple = Sprites("purple_", 10);
        mhud.menu_start = Child("menu_start", menuCamera);
        Script<GUI_Start>(mhud.menu_start);
        mhud.menu_shop = Child("menu_shop", menuCamera);
        // The shop starts inactive so only the start screen shows; MHUD.ShowScene switches between
        // the two.
        mhud.menu_shop.SetActive(false);
        GUI_Shop shop = Script<GUI_Shop>(mhud.menu_shop);
        // first = 1 gives shadow_1 to shadow_6, so index ezhSkin - 1 lands on the skin's own
        // number: skin 1 reads index 0, which is shadow_1.
        shop.listShadowEzh = Sprites("shadow_", 6, 1);
        BuildShopTables(shop);

        GameObject gameCamera = Root("GameCamera");
        // Only the game camera carries this tag, so a lookup of the main camera by tag finds it
        // and not the menu camera.
        gameCamera.tag = "MainCamera";
        gameCamera.transform.position = new Vector3(0, 0, -10);
        Camera camera = gameCamera.AddComponent<Camera>();
        RHUD rhud = Script<RHUD>(gameCamera);
        rhud.listNumbers = Sprites("num_", 10);
        rhud.listNumbersWhite = Sprites("white_", 10);
        rhud.listNumbersBlue = Sprites("blue_", 10);
        rhud.mc_GUI_Top = Script<GUI_Top>(Child("top_bar", gameCamera));
        rhud.mc_GUI_Top.gameObject.ScreenPlacement(ScreenPosition.UpperLeft, new Vector2(40, 40), camera);
        rhud.mc_GUI_Finish = Script<GUI_Finish>(Child("finish", gameCamera));
        Script<GUI_Score>(Child("score", gameCamera));
        Script<GUI_Bonus>(Child("bonus", gameCamera));
        rhud.gui_pause = Child("gui_pause", gameCamera);
        rhud.gui_bay = Child("gui_bay", gameCamera);
        rhud.bay_offer_1 = Child("bay_offer_1", rhud.gui_bay);
        rhud.bay_offer_2 = Child("bay_offer_2", rhud.gui_bay);

        // The player is a child of the inactive game camera, so it stays inactive as long as that
        // root does.
        GameObject player = Child("Player", gameCamera);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>().radius = 0.25f;
        player.AddComponent<SpriteRenderer>();
        RPlayer rplayer = Script<RPlayer>(player);
        rplayer.speedIncrement = 0.5f;
        rplayer.JumpForce = 6;
        rplayer.ListEzhRun = Sprites("run_", 7);
        rplayer.ListEzhIdle = Sprites("idle_", 7);

        BuildLevel(gameCamera);

        // Buttons, as the inspector sets them: target, method and argument.
        Button play = MakeButton("Play", mhud.menu_start, core, "LoadGameCamera");
        play.BLanguage = new ButtonLanguage { LanguageEgn = new Sprite { name = "btn_Play_en" } };
        // intArgument is set for the "1" sent to ShowScene, whose parameter is MHUD.SceneType: 1
        // is SHOP, since MENU is 0.
        MakeButton("Shop", mhud.menu_start, menuCamera, "ShowScene", "1").intArgument = true;
        MakeButton("Sound", mhud.menu_start, mhud.menu_start, "SoundBtn");
        MakeButton("Music", mhud.menu_start, mhud.menu_start, "MusicBtn");
        MakeButton("Menu", mhud.menu_shop, menuCamera, "MenuBtn");
        MakeButton("Left", mhud.menu_shop, mhud.menu_shop, "LeftMoveBtn");
        MakeButton("Right", mhud.menu_shop, mhud.menu_shop, "RightMoveBtn");
        shop.selectBtn = MakeButton("Select", mhud.menu_shop, mhud.menu_shop, "SelectSkin").gameObject;
        shop.bayBtn = MakeButton("Buy", mhud.menu_shop, mhud.menu_shop, "BaySkin").gameObject;
        shop.blockBtnEl = MakeButton("Block", mhud.menu_shop, mhud.menu_shop, "BlockSkin").gameObject;
        shop.error_gui = Child("error_gui", mhud.menu_shop);
        // The error panel starts hidden. Its Close button, made below, sends to the shop rather
        // than to the panel itself.
        shop.error_gui.SetActive(false);
        shop.error_message = Child("error_message", shop.error_gui).AddComponent<SpriteRenderer>();
        MakeButton("Close", shop.error_gui, mhud.menu_shop, "CloseErrorGui");

        Button pause = MakeButton("Pause", gameCamera, gameCamera, "PauseGame");
        ScreenPositionCorrect corner = Script<ScreenPositionCorrect>(pause.gameObject);
        corner.currCamera = camera;
        corner.xRightMagnite = 5;
        MakeButton("Resume", rhud.gui_pause, gameCamera, "ResumeGame");
        MakeButton("Home", rhud.gui_pause, gameCamera, "ToHomeBtnClick");
        MakeButton("Close", rhud.gui_bay, gameCamera, "CloseBayPanel");
        MakeButton("Home", rhud.gui_bay, gameCamera, "ToHomeBtnClick");
        MakeButton("Restart", rhud.mc_GUI_Finish.gameObject, rhud.mc_GUI_Finish.gameObject, "RestartBtnClick");
        rhud.mc_GUI_Finish.return_btn = MakeButton("Resurrect", rhud.mc_GUI_Finish.gameObject, rhud.mc_GUI_Finish.gameObject, "ResurrectBtnClick").gameObject;
        // Home on the finish panel uses GUIButtonClick with its own receiver fields instead of
        // Button, yet calls the same ToHomeBtnClick as the pause and buy panels.
        GameObject home = Child("Home", rhud.mc_GUI_Finish.gameObject);
        home.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "btn_Home" };
        GUIButtonClick homeClick = Script<GUIButtonClick>(home);
        homeClick.ResiverObject = gameCamera;
        homeClick.MethodName = "ToHomeBtnClick";

        // Screen helpers on HUD items.
        for (int i = 1; i <= 2; i++)
        {
            GameObject cloud = Child("cloud_" + i, gameCamera);
            cloud.transform.localPosition = new Vector3(-6 + 7 * i, 3 + i * 0.5f, 10);
            cloud.AddComponent<SpriteRenderer>();
            Script<Clouds>(cloud);
        }
        GameObject line = Child("top_line", gameCamera);
        line.AddComponent<SpriteRenderer>();
        Script<XScaleModifayer>(line).XMaxSize = 30;
        GameObject hudText = Child("hud_text", gameCamera);
        hudText.AddComponent<SpriteRenderer>();
        SortLayerText sort = Script<SortLayerText>(hudText);
        sort.SortingLayerName = "HUD";
        sort.SortingOrder = 10;

        // These are set before FillEmptyFields, which skips any field already holding a value.
        coreScript.GameCamera = gameCamera;
        coreScript.MenuCamera = menuCamera;
        FillEmptyFields();
        // Build itself sets neither jampEffect nor bombExplosionEffect, so these lines come after
        // FillEmptyFields, which supplies any that are still empty.
        rplayer.jampEffect.SetActive(false);
        rplayer.bombExplosionEffect.SetActive(false);
        core.SetActive(true);
        menuCamera.SetActive(true);
    }

    /// <summary>
    /// The shop's price tables: a group of price and own-count digits for each apple colour on the
    /// left table, at the first row slot (purple at the third), the distance digits on the right.
    /// </summary>
    static void BuildShopTables(GUI_Shop shop)
    {
        shop.leftTable = Child("leftTable", shop.gameObject);
        shop.rightTable = Child("rightTable", shop.gameObject);
        foreach (string color in new[] { "green", "yellow", "red", "blue", "purple", "dist" })
        {
            // The distance digits have no group of their own and go straight on the right table.
            GameObject group = shop.rightTable;
            if (color != "dist")
            {
                group = Child("left_table_" + color + "_group", shop.leftTable);
                group.transform.localPosition = new Vector3(1, color == "purple" ? -0.6f : 1.5f, 0);
                // The group's name is also the name of the GUI_Shop field it fills, e.g.
                // left_table_red_group. A name GUI_Shop lacks makes GetField return null, and this
                // call then throws.
                typeof(GUI_Shop).GetField(group.name).SetValue(shop, group);
            }
            for (int i = 1; i <= 4; i++)
            {
                foreach (string row in new[] { "_price_", "_my_" })
                {
                    // Names run green_price_1, green_my_1 and so on up to dist_my_4. Six groups
                    // times four digits times two rows give 48 SpriteRenderers, each stored in the
                    // GUI_Shop field of that name.
                    GameObject digit = Child(color + row + i, group);
                    typeof(GUI_Shop).GetField(digit.name).SetValue(shop, digit.AddComponent<SpriteRenderer>());
                }
            }
        }
    }

    /// <summary>
    /// The track: six segments of length 10, each with its level trigger. The first four, laid in
    /// this order, hold apples; a crash block, an apple and a wall ahead; an apple and a crate; a
    /// bomb and a gap over a dead wall. The last two hold apples.
    /// </summary>
    static void BuildLevel(GameObject gameCamera)
    {
        GameObject level = Child("Level", gameCamera);
        // RLevel.ResetDataGame lays the first segment at this position, x -10.
        level.transform.position = new Vector3(-10, 0, 0);
        RLevel rlevel = Script<RLevel>(level);

        GameObject pickup = Child("RObject", level);
        // The pickup and the effect below stay inactive. RLevel clones them with
        // Object.Instantiate when it has none to reuse.
        pickup.SetActive(false);
        pickup.AddComponent<SpriteRenderer>();
        pickup.AddComponent<CircleCollider2D>().isTrigger = true;
        pickup.GetComponent<CircleCollider2D>().radius = 0.3f;
        pickup.AddComponent<Animator>();
        rlevel.prefabRObject = Script<RObject>(pickup);
        rlevel.prefabRObject.listSprite = Sprites("pickup_", 6);

        GameObject effect = Child("MoveUpApple", level);
        effect.SetActive(false);
        TextMesh text = effect.AddComponent<TextMesh>();
        effect.AddComponent<ParticleSystem>();
        rlevel.prefabAppleExplosion = Script<MoveUpApple>(effect);
        rlevel.prefabAppleExplosion.txtMesh = text;

        for (int i = 0; i < 6; i++)
        {
            GameObject segment = Child("Stec_" + i, level);
            // The positions -10, 0, 10 up to 40 are only initial; ResetDataGame and Create move
            // each segment to the end of the last one placed.
            segment.transform.position = new Vector3(-10 + 10 * i, 0, 0);
            RStec stec = Script<RStec>(segment);
            stec.Length = 10;
            // i % 5 + 1 gives levels 1, 2, 3, 4 and 5, then 1 again for the sixth segment.
            stec.LevelStec = i % 5 + 1;
            rlevel.listStec.Add(stec);
            Box(segment, "level_trigger", "LevelTrigger", true, 2, 2, 0.2f, 4);
            if (i == 3)
            {
                // Segment 3 splits its ground into 0 to 6 (centre 3, width 6) and 8.5 to 10. The
                // gap from 6 to 8.5 is spanned exactly by the dead wall trigger below it, centre
                // 7.25 and width 2.5.
                Box(segment, "ground", "Wall", false, 3, -0.5f, 6, 1);
                Box(segment, "ground_end", "Wall", false, 9.25f, -0.5f, 1.5f, 1);
                Box(segment, "dead_wall", "WallDead", true, 7.25f, -1.5f, 2.5f, 2);
                Point(stec, "Bomb", 3);
            }
            else
            {
                // Every other segment gets one ground box centred at 5 and 10 wide, covering 0 to
                // 10.
                Box(segment, "ground", "Wall", false, 5, -0.5f, 10, 1);
            }
            if (i == 0)
            {
                Point(stec, "Bonus", 8.5f);
                Point(stec, "Bonus", 9.8f);
            }
            else if (i == 1)
            {
                GameObject crash = Box(segment, "crash", "Crash", true, 1.5f, 0.5f, 0.5f, 1);
                Script<BlockBlim>(crash).spriteCurrent = crash.AddComponent<SpriteRenderer>();
                Point(stec, "Apple", 2.5f);
                Box(segment, "wall", "Wall", false, 5, 0.5f, 0.4f, 1);
                Point(stec, "Bonus", 8);
            }
            else if (i == 2)
            {
                Point(stec, "Bonus", 2.5f);
                Box(segment, "crate", "Untagged", false, 5, 0.75f, 0.5f, 1.5f);
            }
            else if (i > 3)
            {
                // Segment 4 gets Bonus points at 3, 5 and 7; segment 5 gets Apple, Bonus and
                // Apple.
                Point(stec, i == 4 ? "Bonus" : "Apple", 3);
                Point(stec, "Bonus", 5);
                Point(stec, i == 4 ? "Bonus" : "Apple", 7);
            }
        }
    }

    /// <summary>
    /// Adds a named, tagged child at local (x, y) with a BoxCollider2D of the given size, either
    /// trigger or solid. The child is returned so callers can add more components.
    /// </summary>
    static GameObject Box(GameObject segment, string name, string tag, bool trigger, float x, float y, float width, float height)
    {
        GameObject box = Child(name, segment);
        box.tag = tag;
        box.transform.localPosition = new Vector3(x, y, 0);
        BoxCollider2D collider = box.AddComponent<BoxCollider2D>();
        collider.isTrigger = trigger;
        collider.size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// Adds a marker named point_ plus its tag at height 0.4 and records its transform in the
    /// segment's PointBonus. Several markers of one kind share a name.
    /// </summary>
    static void Point(RStec stec, string tag, float x)
    {
        GameObject point = Child("point_" + tag, stec.gameObject);
        point.tag = tag;
        point.transform.localPosition = new Vector3(x, 0.4f, 0);
        stec.PointBonus.Add(point.transform);
    }

    /// <summary>
    /// The button's sprite is named btn_ plus its name, e.g. btn_Play; the argument defaults to an
    /// empty string.
    /// </summary>
    static Button MakeButton(string name, GameObject parent, GameObject target, string method, string argument = "")
    {
        GameObject go = Child(name, parent);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "btn_" + name };
        Button button = Script<Button>(go);
        button.MessageObject = target;
        button.MethodName = method;
        button.Argument = argument;
        return button;
    }

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The local position is reset after parenting, so each child starts at its parent's origin.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    /// <summary>
    /// Every script must be added here rather than with AddComponent, or FillEmptyFields will not
    /// see it.
    /// </summary>
    static T Script<T>(GameObject go) where T : MonoBehaviour
    {
        T script = go.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    /// <summary>
    /// Makes count sprites numbered from first: Sprites("num_", 10) gives num_0 to num_9.
    /// </summary>
    static List<Sprite> Sprites(string prefix, int count, int first = 0)
    {
        var list = new List<Sprite>();
        for (int i = first; i < first + count; i++)
        {
            list.Add(new Sprite { name = prefix + i });
        }
        return list;
    }

    /// <summary>
    /// One reflective pass, as the inspector's references: each empty public field gets an object
    /// of its type named after the field (a child object for objects and engine components).
    /// </summary>
    static void FillEmptyFields()
    {
        foreach (MonoBehaviour script in scripts.ToArray())
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                // Value-type fields are never null once boxed, so ints, bools and floats are
                // always left alone. Lists that have an initializer are skipped too.
                if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector), true))
                {
                    continue;
                }
                if (type == typeof(GameObject))
                {
                    // A GameObject field gets a child named after it under the script's own
                    // object, e.g. a jampEffect child under Player.
                    field.SetValue(script, Child(field.Name, script.gameObject));
                }
                else if (type == typeof(Sprite) || type == typeof(AudioClip))
                {
                    // Sprite and AudioClip fields get a fresh, unattached asset whose name is the
                    // field's name.
                    var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                    asset.name = field.Name;
                    field.SetValue(script, asset);
                }
                else if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly)
                {
                    field.SetValue(script, Child(field.Name, script.gameObject).AddComponent(type));
                }
                else if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly == typeof(Core).Assembly)
                {
                    field.SetValue(script, Activator.CreateInstance(type));
                }
            }
        }
    }
}
