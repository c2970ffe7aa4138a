// The game's five scenes, built as the Unity player would load them from the scene files: every
// object the scripts find by name or hold in a field, with the components, tags and parents they
// use, at places that agree with the code. Sprites, sounds and effects are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Start and Host.Load call Build with a scene index while Host.Load collects the components
/// being added, and Awake runs for them only after Build returns. So a script's fields, filled
/// after its AddComponent, are already set when its Awake runs.
/// </summary>
static class Scenes
{
    public static void Build(int scene)
    {
        // An index other than 0 to 4 builds nothing and leaves an empty scene.
        switch (scene)
        {
            case 0: Menu(); break;
            case 1: Mixing(); break;
            case 2: Pouring(); break;
            case 3: Baking(); break;
            case 4: Decorating(); break;
        }
    }

    static void Menu()
    {
        var menu = Script<Main_Menu>("Main_Menu");
        // Doll and the cups start at y -7, below the camera's visible half-height of 5, as Cake2,
        // Ind and EatTxt do in scene 4.
        menu.Doll = Sprite("Doll", 0.12f, -7f);
        menu.Cup1 = Sprite("Cup1", -3.51f, -7f);
        menu.Cup2 = Sprite("Cup2", -3.29f, -7f);
        menu.Cup3 = Sprite("Cup3", 3.13f, -7f);
        menu.Text = Sprite("Text", 0.05f, 7f);
        menu.More = Button("More", 5f, 1.84f, menu, "More1");
        menu.Play = Button("Play", -5f, 3.23f, menu, "Play1");
        // A looping clip counts as playing from Play until Stop, so the 60-second length never
        // ends it.
        Sound("Bg_Sound", 60f, true).gameObject.AddComponent<BgSoundScript>();
        Sound("Click_Sound");
        // AdsHandler calls DontDestroyOnLoad in its Awake, so this object's root is kept and it
        // lives through every later scene load.
        Script<AdsHandler>("ADsinit");
    }

    /// <summary>Scene 1: each ingredient waits outside the bowl where the indicator points.</summary>
    static void Mixing()
    {
        var scene = Script<Scene1>("Scene1");
        scene.Milk = Ingredient("Milk", -2.3f, 0.4f, "M_Sh", true);
        scene.Powder = Ingredient("Powder", -1.3f, -3f, "P_Sh", false);
        scene.Sugar = Ingredient("Sugar", 0.6f, -3.3f, "S_Sh", false);
        scene.Flour = Ingredient("Flour", 2.3f, -2.8f, "F_Sh", false);
        scene.Butter = Ingredient("Butter", 2.2f, -0.6f, "B_Sh", false);
        // Butter's pieces B1 to B3 go at x 2.05, 2.2 and 2.35, as its children.
        for (int i = 1; i < 4; i++) Sprite("B" + i, 1.9f + 0.15f * i, -0.5f, scene.Butter.transform);
        scene.Salt = Ingredient("Salt", 4.5f, -2.21f, "S1_Sh", true);
        scene.Egg1 = Ingredient("Egg1", 5f, -2.6f, "E1_Sh", true);
        scene.Egg2 = Ingredient("Egg2", 5f, -2.13f, "E2_Sh", true);
        Sprite("Y1", 5f, -2.6f, scene.Egg1.transform);
        Sprite("Y2", 5f, -2.13f, scene.Egg2.transform);
        // A Sprite is a named asset, not a GameObject, so Show never finds it by name; only a
        // SpriteRenderer that is given it shows its name.
        scene.Egg = new Sprite("Egg_Cracked");
        scene.Spoon = Sprite("Spoon", 5f, 1.2f);
        scene.Spoon.AddComponent<Drag>();
        scene.Spon = new[] { new Sprite("Spoon_Still"), new Sprite("Spoon_Mixing") };
        scene.Ind = Sprite("Ind", -3.5f, 0.81f);
        // Order 10 draws the indicator above the ingredient shadows, which are at order 2.
        scene.Ind.GetComponent<SpriteRenderer>().sortingOrder = 10;
        scene.Next = Button("Next", 5f, 2.91f, scene, "GoNext");
        Sprite("Parnt", -0.2f, -0.4f);
        foreach (string layer in new[] { "Milk_L", "Powder_L", "Sugar_L", "Flour_L", "Slat_L", "Egg1_L", "Egg2_L" })
            Sprite(layer, -0.2f, -0.4f).transform.localScale = Vector3.zero;
        // Find works here because Milk_L was made a few lines earlier in this same build.
        Animator(GameObject.Find("Milk_L"), "Mixing");
        // Place sets the parent before the position, so these coordinates are world positions, not
        // offsets from the ingredient.
        Effect("Particle_Milk", -1.6f, 0.5f, 4f, scene.Milk.transform);
        Effect("Particle_Powder", -1.9f, 1.1f, 4f, scene.Powder.transform);
        Effect("Particle_Sugar", -1f, 1.1f, 4f, scene.Sugar.transform);
        Effect("Particle_Flour", 0.1f, 1.5f, 4f, scene.Flour.transform);
        // Salt's stream loops: once played, it counts as playing until it is stopped.
        Effect("Particle_Salt", 0.12f, 1.4f, 1f, scene.Salt.transform).loop = true;
        Effect("Particle_1", -0.2f, 0f);
        Effect("Particle_2", 0f, 2f);
        foreach (string sound in new[] { "Milk_S", "Powder_S", "Egg_S", "Particle_S", "Clapping_S", "Click_Sound", "DragD_S", "DragU_S" })
            Sound(sound);
        Sound("Salt_S", 3f);
        Sound("Mix_S", 5f, true);
    }

    /// <summary>Scene 2: Bowl1 pours into Bowl2, whose collider takes the stream's hits.</summary>
    static void Pouring()
    {
        var scene = Script<Scene2>("Scene2");
        scene.Bowl2 = Sprite("Bowl2", -5f, -1.4f);
        // At scale 1 the box spans x -6.2 to -3.8 and y -2.0 to -0.8. A playing effect hits it
        // only when the effect's x is inside that span and its y is at or above the top, -0.8.
        scene.Bowl2.AddComponent<BoxCollider>().size = new Vector3(2.4f, 1.2f, 1f);
        scene.Bowl2.AddComponent<Collision_A>();
        GameObject layer = Sprite("Layer", -5f, -1.3f, scene.Bowl2.transform);
        layer.transform.localScale = Vector3.zero;
        Animator(layer, "Mixing");
        scene.Bowl1 = Sprite("Bowl1", 5f, 1.65f);
        scene.Bowl1.AddComponent<Drag>();
        // The stream starts 0.8 left of and 0.3 below Bowl1's centre, as Bowl1's child.
        Effect("Particle_L", 4.2f, 1.35f, 1f, scene.Bowl1.transform).loop = true;
        scene.Next = Button("Next", 5f, 2.91f, scene, "GoNext");
        Effect("Particle_2", 0f, 2f);
        Sound("Powder_S", 1f, true);
        Sound("Clapping_S");
        Sound("Click_Sound");
    }

    /// <summary>Scene 3: the oven's door, its On button and timer bar, and the bowl that bakes.</summary>
    static void Baking()
    {
        var scene = Script<Scene3>("Scene3");
        scene.Bowl2 = Sprite("Bowl2", -5f, -2.07f);
        Animator(scene.Bowl2, "Bake");
        scene.Door = Button("Door", -0.34f, 1.67f, scene, "Click_Door");
        scene.On = Button("On", 1.6f, 3.3f, scene, "Click_Btn");
        scene.On.GetComponent<tk2dButton>().enabled = false;
        scene.Ind = Sprite("Ind", -5f, 1.57f);
        scene.Image2 = new GameObject("Image2");
        // Image2 is never positioned and has no collider, so it holds only the fill amount, which
        // starts at 0.
        scene.Image2.AddComponent<Image>().fillAmount = 0f;
        scene.Bar = Sprite("Bar", -1.3f, 3.651f);
        scene.Next = Button("Next", 5f, 1.31f, scene, "GoNext");
        Effect("Particle_1", -0.3f, 1.6f);
        Effect("Particle_2", 0f, 2f);
        Sound("Timer_S", 1f, true);
        Sound("Clapping_S");
        Sound("Click_Sound");
    }

    /// <summary>
    /// Scene 4: 340 masks over the cake, the frosting panel (Panel[0]), the trays of Panel[1] to
    /// Panel[7], the category buttons, the slots the decorations snap into, and the end buttons.
    /// </summary>
    static void Decorating()
    {
        var scene = Script<Scene4>("Scene4");
        scene.Cake1 = Sprite("Cake1", 0.08f, -0.94f);
        scene.Cake2 = Sprite("Cake2", 0.08f, -7f);
        scene.White_Frok = new Sprite("White_Frok");
        scene.Froks = new Sprite[4];
        scene.Panel = new GameObject[8];
        scene.Panel[0] = new GameObject("Frostings");
        // The four frosting buttons sit at x -1.5, -0.5, 0.5 and 1.5 and send Select_Frok with 1
        // to 4. Their sprites Frosting1 to Frosting4 share the buttons' names.
        for (int i = 0; i < 4; i++)
        {
            scene.Froks[i] = new Sprite("Frosting" + (i + 1));
            Button("Frosting" + (i + 1), -1.5f + i, -4.2f, scene, "Select_Frok", i + 1, scene.Panel[0].transform);
        }
        // The panel is deactivated only after its buttons exist, so they start inactive with it.
        scene.Panel[0].SetActive(false);
        scene.Ind = Sprite("Ind", 1.18f, -7f);
        scene.Next = Button("Next", -7.53f, -0.71f, scene, "Click_Next");
        Transform masks = new GameObject("Masks").transform;
        // This makes 17 rows by 20 columns, 340 masks. x runs from -1.82 to 1.98 and y from -2.84
        // to 0.36, with step 0.2.
        for (int row = 0; row < 17; row++)
            for (int column = 0; column < 20; column++)
            {
                // At z -1 a ray from the camera (origin z -10) reaches a mask at distance 9,
                // before the cake at z 0 but after any button at z -2.
                GameObject mask = Sprite("Mask", 0.08f + (column - 9.5f) * 0.2f, -1.24f + (row - 8) * 0.2f, masks, -1f);
                mask.tag = "Masks";
                // The 0.2 scale shrinks each 1 by 1 box to 0.2, the same as the step, so the masks
                // tile edge to edge.
                mask.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                mask.AddComponent<BoxCollider>();
            }
        // For example, Frokes puts its items at (-1.2, -4.2), (0, -4.2) and (1.2, -4.2). Borders,
        // with dy -1.2, stacks its items down from (-2.3, -1.3) to (-2.3, -3.7).
        scene.Panel[1] = Tray("Frokes", -1.2f, -4.2f, 1.2f, 0f, "up");
        scene.Panel[2] = Tray("Hair", -1.2f, -4.2f, 1.2f, 0f, "up");
        scene.Panel[3] = Tray("Crown", -1.2f, -4.2f, 1.2f, 0f, "up");
        scene.Panel[4] = Tray("Belt", -1.2f, 4.4f, 1.2f, 0f, "down");
        scene.Panel[5] = Tray("Borders", -2.3f, -1.3f, 0f, -1.2f, "right");
        scene.Panel[6] = Tray("Buket", 2.3f, -1.3f, 0f, -1.2f, "left");
        scene.Panel[7] = Tray("Flower", -1.2f, -4.2f, 1.2f, 0f, "up");
        scene.Buttons = new GameObject[8];
        for (int i = 0; i < 6; i++)
            scene.Buttons[i] = Button("Category" + (i + 2), i < 3 ? -5f : 5f, 2.865f - 1.15f * (i % 3), scene, "Click_One", i + 2);
        scene.Buttons[6] = Sprite("Category_Frame", -5f, -1f);
        scene.Buttons[7] = Sprite("Category_Shadow", 5f, -1f);
        scene.IndPos = new[] { new Vector3(0.32f, 2.4f, -1f), new Vector3(0.15f, 3.54f, -1f), new Vector3(0.04f, 0.22f, -1f),
            new Vector3(0f, -1.64f, -1f), new Vector3(-1.17f, -0.01f, -1f), new Vector3(0.5f, -1f, -1f) };
        scene.Eat = Sprite("Bite", 0f, 0f);
        // Bite is taken out of the scene's objects and appears only through copies.
        Host.Prefab(scene.Eat);
        scene.Replay = Button("Replay", -7f, 3.41f, scene, "Replay_1");
        scene.Home = Button("Home", -8f, 3.41f, scene, "Home_1");
        scene.Rate = Button("Rate", 7f, 3.41f, scene, "Rate_1");
        scene.Eat_again = Button("Eat_again", 8f, 3.41f, scene, "Eat_Again1");
        scene.EatTxt = Sprite("EatTxt", 0f, 6.54f);
        foreach (string slot in new[] { "Froks", "Hairs", "Crowns", "Belts", "Borders", "Bukets", "Flowers", "Eat_Mask" })
            new GameObject(slot);
        Sprite("Hands", 0.19f, 2f);
        Sprite("Container1", -7f, -0.033f);
        Sprite("Container2", -7f, -0.033f);
        Effect("Particle_1", 0f, 0f);
        Effect("Particle_2", 0f, 2f);
        foreach (string sound in new[] { "Click_Sound", "Click_Sound2", "Clean_S", "Eat_S", "Particle_S", "Clapping_S", "Drop_S" })
            Sound(sound);
    }

    /// <summary>
    /// A tray of three items, the first at x, y and each next one dx, dy further on. A swipe from
    /// an item in the tray's direction spawns a copy of that item's prefab, which carries the tag.
    /// </summary>
    static GameObject Tray(string tag, float x, float y, float dx, float dy, string direction)
    {
        // All three items share this panel's ScrollRect through their srct field.
        GameObject panel = new GameObject("Tray_" + tag);
        var scroll = panel.AddComponent<ScrollRect>();
        for (int i = 0; i < 3; i++)
        {
            // The prefab, for example Hair1, is tagged and then removed from the scene. Only the
            // item, Hair1_Item, stays clickable in the tray.
            GameObject prefab = Sprite(tag + (i + 1), 0f, 0f);
            prefab.tag = tag;
            // Only flower copies get Drag, so they are the only decorations that can be moved
            // after they spawn.
            if (tag == "Flower") prefab.AddComponent<Drag>();
            Host.Prefab(prefab);
            GameObject item = Sprite(tag + (i + 1) + "_Item", x + dx * i, y + dy * i, panel.transform, -2f);
            item.AddComponent<BoxCollider>();
            var drag = item.AddComponent<Drag_Item>();
            drag.srct = scroll;
            drag.preFabInst = prefab;
            drag.up = direction == "up";
            drag.down = direction == "down";
            drag.left = direction == "left";
            // Exactly one flag is true for up, down, left or right. Any other string leaves all
            // four false.
            drag.right = direction == "right";
        }
        // The panel and its items start inactive, so raycasts pass through them until the panel is
        // activated.
        panel.SetActive(false);
        return panel;
    }

    /// <summary>Something to pour: tagged for the drag sounds, with its shadow under it at order 2.</summary>
    static GameObject Ingredient(string name, float x, float y, string shadow, bool draggable)
    {
        GameObject ingredient = Sprite(name, x, y);
        // The Sound_Tag tag applies only to the ingredient itself, not to its shadow child.
        ingredient.tag = "Sound_Tag";
        // The shadow sits 0.3 below the ingredient, as its child.
        Sprite(shadow, x, y - 0.3f, ingredient.transform).GetComponent<SpriteRenderer>().sortingOrder = 2;
        if (draggable) ingredient.AddComponent<Drag>();
        return ingredient;
    }

    /// <summary>
    /// The component is added to a fresh object with the given name; the caller fills its fields
    /// afterwards.
    /// </summary>
    static T Script<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static GameObject Sprite(string name, float x, float y, Transform parent = null, float z = 0f)
    {
        GameObject sprite = Place(name, x, y, parent, z);
        // The renderer's sprite stays null, so Show reports "none" and order 0 unless something
        // assigns them.
        sprite.AddComponent<SpriteRenderer>();
        return sprite;
    }

    static GameObject Place(string name, float x, float y, Transform parent = null, float z = 0f)
    {
        var thing = new GameObject(name);
        // Setting the parent first makes the next line's position a world position. In the reverse
        // order the later SetParent would be the last step.
        thing.transform.SetParent(parent);
        thing.transform.position = new Vector3(x, y, z);
        return thing;
    }

    /// <summary>A button in front of the scene (z -2) that sends message to the target's object.</summary>
    static GameObject Button(string name, float x, float y, Component target, string message, int value = 0, Transform parent = null)
    {
        // At z -2 a button is the nearest collider along a camera ray, ahead of objects at z 0 or
        // -1 that also hold the point.
        GameObject button = Sprite(name, x, y, parent, -2f);
        var tk2d = button.AddComponent<tk2dButton>();
        tk2d.targetObject = target.gameObject;
        tk2d.messageName = message;
        tk2d.messageValue = value;
        return button;
    }

    /// <summary>Two seconds of blank frames.</summary>
    static void Animator(GameObject owner, string clip) =>
        owner.AddComponent<tk2dSpriteAnimator>().defaultClip = new tk2dSpriteAnimationClip(clip, 24, 12f);

    static AudioSource Sound(string name, float length = 1f, bool loop = false)
    {
        var sound = new GameObject(name).AddComponent<AudioSource>();
        // Without loop, the source counts as playing for length seconds after Play. With loop, it
        // plays until Stop or Pause.
        sound.length = length;
        sound.loop = loop;
        return sound;
    }

    static ParticleSystem Effect(string name, float x, float y, float length = 1f, Transform parent = null)
    {
        // An effect gets no SpriteRenderer. While playing it reports a hit on the nearest collider
        // below it, outside its own chain of parents.
        var effect = Place(name, x, y, parent).AddComponent<ParticleSystem>();
        effect.length = length;
        return effect;
    }
}
