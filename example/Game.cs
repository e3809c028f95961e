// The start: it does the Unity engine's host part. It registers the scenes, builds them in code with the values an
// inspector would hold, reads one command a line from standard input and prints the game's state after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static Menu menu;
    public static CharacterController player;
    public static InteractuableSequencePiece[] pieces;
    public static InteractuableSequencePuzzle puzzle;
    public static RemovablePlatformController platform;
    public static DialogDirector director;
    public static VoyagerPedestal voyager;
    public static PhonographPedestal phonograph;

    public static void Main()
    {
        Start();
        Console.WriteLine(State());
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    /// <summary>Registers the scenes (0 the menu, 1 the level, 2 the next level) and loads the menu.</summary>
    public static void Start()
    {
        Engine.Quit = false;
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("Menu", BuildMenu));
        Engine.Scenes.Add(("Level", BuildLevel));
        Engine.Scenes.Add(("NextLevel", BuildLevel));
        Engine.Load(0);
    }

    /// <summary>right N, left N (hold the axis N frames), jump N (hold Jump N frames, then release), action, wait N,
    /// and in the menu play and exit.</summary>
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return State();
        int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
        switch (words[0])
        {
            case "right":
            case "left":
                Input.SetAxis("Horizontal", words[0] == "right" ? 1 : -1);
                Engine.Step(frames);
                Input.SetAxis("Horizontal", 0);
                break;
            case "jump": Press("Jump", frames); break;
            case "action": Press("Accion", 1); break;
            case "wait": Engine.Step(frames); break;
            case "play" when Engine.Scene == 0: menu.Play(); Engine.Step(); break;
            case "exit" when Engine.Scene == 0: menu.Exit(); break;
            default: return "unknown command: " + command;
        }
        return State();
    }

    static void Press(string button, int frames)
    {
        Input.SetButton(button, true);
        Engine.Step(frames);
        Input.SetButton(button, false);
        Engine.Step();
    }

    static string State()
    {
        string state = $"t={Time.time:0.00} scene={Engine.Scenes[Engine.Scene].name}";
        if (Engine.Scene == 0) return state;
        var game = GameController.Instance;
        var dialog = UIController.Instance.dialogController;
        string[] icons = UIController.Instance.GetCollectables().Select(icon => icon.name).ToArray();
        return state + $" player={player.transform.position} {(player.IsGrounded() ? "grounded" : "air")}"
            + $" {(player.IsAlive ? "alive" : "dead")} facing={(player.anim.transform.localScale.x < 0 ? "left" : "right")}"
            + $" cam={Camera.main.transform.position} bar=[{string.Join(",", icons.Concat(Enumerable.Repeat("locked", UIController.Instance.numCollectables - icons.Length)))}]"
            + $" dialog={(dialog.DialogActive ? $"\"{dialog.autor.text}: {dialog.dialog.text}\"" : "-")}"
            + $" music={(game.audiosource.isPlaying ? game.audiosource.clip.name : "-")} door={(puzzle.theDoor.anim.state == "" ? "-" : puzzle.theDoor.anim.state)}"
            + $" ship={(voyager.VoyagerShip.activeSelf ? "on" : "off")} phonograph={(phonograph.phonograph.activeSelf ? "on" : "off")}";
    }

    static void BuildMenu() => menu = new GameObject("Menu").AddComponent<Menu>();

    static void BuildLevel()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        var screen = camera.AddComponent<ScreenController>();

        var body = new GameObject("Player") { tag = "Player", layer = 8 };
        var capsule = body.AddComponent<CapsuleCollider2D>();
        capsule.size = new Vector2(0.6f, 1);
        var rigidbody = body.AddComponent<Rigidbody2D>();
        rigidbody.mass = 12;
        rigidbody.gravityScale = 3;
        var sprite = new GameObject("Sprite");
        sprite.transform.parent = body.transform;
        var anim = sprite.AddComponent<Animator>();
        anim.AddEvent("IsDead", "OnDeadAnimFinish", 1);
        player = body.AddComponent<CharacterController>();
        player.capsuleColl2D = capsule;
        player.rigidbody2d = rigidbody;
        player.anim = anim;
        player.movSpeed = 5;
        player.raycastLength = 0.1f;
        player.raycastQuantity = 1;
        player.JumpTime = 0.1f;
        sprite.AddComponent<Anim_Player>().pawnToInform = player;
        var input = body.AddComponent<InputController>();
        input.Enabled = true;
        input.characterController = player;
        screen.character = player;

        var ui = new GameObject("UI").AddComponent<UIController>();
        var energy = ui.energyBar = ui.gameObject.AddComponent<UIEnergyBar>();
        energy.eBar1 = new GameObject("EnergyBar1");
        energy.eBar2 = new GameObject("EnergyBar2");
        energy.eBar3 = new GameObject("EnergyBar3");
        ui.stealthIcon = ui.gameObject.AddComponent<UIStealthIcon>();
        ui.stealthIcon.icon = new GameObject("StealthIcon").AddComponent<Image>();
        ui.stealthIcon.stealthIcons = new[] { Blank("Hidden"), Blank("Seen"), Blank("Hunted") };
        var bar = ui.collectables = ui.gameObject.AddComponent<UICollectablesBar>();
        bar.container = (RectTransform)new GameObject("Collectables", typeof(RectTransform)).transform;
        bar.lockedCollectable = Blank("locked");
        bar.CollectableIcon = new GameObject("Icon", typeof(RectTransform));
        bar.CollectableIcon.AddComponent<Image>().sprite = bar.lockedCollectable;
        bar.CollectableIcon.SetActive(false);
        var dialogUI = ui.dialogController = ui.gameObject.AddComponent<UIDialogController>();
        dialogUI.dialogBox = new GameObject("DialogBox", typeof(RectTransform));
        dialogUI.dialogBox.transform.parent = ui.transform;
        dialogUI.dialogBox.AddComponent<AdjustToZero>();
        dialogUI.autorFrame = new GameObject("AutorFrame").AddComponent<Image>();
        dialogUI.autorFrame_Frame = new GameObject("AutorFrameFrame").AddComponent<Image>();
        dialogUI.autor = new GameObject("Autor").AddComponent<Text>();
        dialogUI.dialog = new GameObject("Dialog").AddComponent<Text>();
        dialogUI.textSpeed = 0.02f;

        var game = new GameObject("GameController").AddComponent<GameController>();
        game.player = player;
        game.screenController = screen;
        game.audiosource = game.gameObject.AddComponent<AudioSource>();
        game.audiosource.clip = new AudioClip { name = "Ambient", length = 120 };
        game.audiosource.loop = true;

        // Two screens of ground, with a gap under the breakable platform and the pit below it. Spawns stand at the
        // centre of their screen, where the camera goes when it starts to follow the player again.
        Box("Ground", 5.75f, -1.5f, 29.5f, 1, false, "Platforms");
        Box("Ground", 24.75f, -1.5f, 4.5f, 1, false, "Platforms");
        var firstSpawn = Box("Spawn", 0, 0, 1, 1).AddComponent<SpawnController>();
        firstSpawn.RemovablePlatforms = new ResetableObject[0];
        game.lastSpawn = firstSpawn;
        var checkpoint = Box("Checkpoint", 160f / 9, 0, 1, 1).AddComponent<SpawnController>();
        platform = Box("BreakablePlatform", 21.5f, -0.4f, 2, 0.5f).AddComponent<RemovablePlatformController>();
        platform.floorCollider = Box("Floor", 0, -1.1f, 2, 1, false, "Platforms", platform.transform);
        var platformSprite = new GameObject("PlatformSprite");
        platformSprite.transform.parent = platform.transform;
        platform._animator = platformSprite.AddComponent<Animator>();
        platform._animator.AddEvent("Break", "OnAnimationEnd", 1);
        platformSprite.AddComponent<AnimationControl>().myParent = platform;
        checkpoint.RemovablePlatforms = new ResetableObject[] { platform, new GameObject("PlataformaAbatible").AddComponent<PlataformaAbatible>() };
        Box("Pit", 21.5f, -4, 2, 1).AddComponent<PitController>().PlayerSpawn = checkpoint.transform;
        game.collectables = new[]
        {
            Collectable(CollectableId.GoldenDisc, 3, 0),
            Collectable(CollectableId.Antena, 7, 2),
            Collectable(CollectableId.SolarPanel, 19.8f, 0),
            Collectable(CollectableId.Megafono, 11, 2)
        };

        director = new GameObject("DialogDirector").AddComponent<DialogDirector>();
        director.myScreenController = screen;
        director.StartFirstGroupAutomatically = true;
        Box("DialogTrigger", 18.8f, 0, 0.5f, 1).AddComponent<DialogTrigger>().myDirector = director;
        game.dialogs = new[]
        {
            Dialog(0, "Welcome, traveller.", "Find the parts of the ship."),
            Dialog(1, "Mind the floor ahead."),
            Dialog(-1, "That does not work."),
            Dialog(2, "The ship is ready. Farewell!"),
            Dialog(3, "The ship is ready, but the music is missing."),
            Dialog(4, "Let the record play.")
        };

        pieces = new InteractuableSequencePiece[3];
        for (int i = 0; i < pieces.Length; i++)
        {
            pieces[i] = Interactable<InteractuableSequencePiece>("Piece" + i, -2 - 1.5f * i, 0.3f);
            pieces[i].sprite = pieces[i].gameObject.AddComponent<SpriteRenderer>();
            pieces[i].options = Enum.GetValues<SequencePuzzleOptions>()
                .Select(option => new SequencePiece { option = option, optionSprite = Blank(option.ToString()) }).ToArray();
        }
        puzzle = Interactable<InteractuableSequencePuzzle>("Puzzle", -6.5f, 1);
        puzzle.key = new[] { SequencePuzzleOptions.Square, SequencePuzzleOptions.Triangle, SequencePuzzleOptions.Circle };
        puzzle.slot1 = pieces[0];
        puzzle.slot2 = pieces[1];
        puzzle.slot3 = pieces[2];
        puzzle.theDoor = new GameObject("Door").AddComponent<DoorObject>();
        puzzle.theDoor.anim = puzzle.theDoor.gameObject.AddComponent<Animator>();

        voyager = Interactable<VoyagerPedestal>("VoyagerPedestal", 13, 1);
        voyager.VoyagerShip = new GameObject("VoyagerShip");
        voyager.VoyagerShip.SetActive(false);
        voyager.idEndDialog = 2;
        voyager.idNoEndDialog = 3;
        phonograph = Interactable<PhonographPedestal>("PhonographPedestal", 15, 1);
        phonograph.phonograph = new GameObject("Phonograph");
        phonograph.phonograph.SetActive(false);
        phonograph.firstClip = new AudioClip { name = "FirstSong", length = 50 };
        phonograph.secondClip = new AudioClip { name = "SecondSong", length = 30 };
        phonograph.idDialog = 4;
        Box("NextLevel", 25.5f, 0, 0.5f, 1).AddComponent<NextLevelTrigger>().NextLevelId = 2;
    }

    /// <summary>An object at (x, y) with a box collider of w by h standing on that point.</summary>
    static GameObject Box(string name, float x, float y, float w, float h, bool trigger = true, string tag = "Untagged", Transform parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.offset = new Vector2(0, h / 2);
        box.isTrigger = trigger;
        return go;
    }

    static Sprite Blank(string name) => new Sprite { name = name };

    static CollectableObject Collectable(CollectableId id, float x, float y)
    {
        var go = Box(id.ToString(), x, y, 0.5f, 0.8f);
        go.AddComponent<SpriteRenderer>().sprite = Blank(id.ToString());
        var collectable = go.AddComponent<CollectableObject>();
        collectable.id = id;
        return collectable;
    }

    static DialogSequence Dialog(int id, params string[] lines)
    {
        var sequence = new GameObject("Dialog" + id).AddComponent<DialogSequence>();
        sequence.id = id;
        sequence.dialogs = lines.Select(line => new Conversation { autor = "Guide", autorPic = Blank("Guide"), dialog = line }).ToArray();
        return sequence;
    }

    static T Interactable<T>(string name, float x, float delay) where T : BaseInteractuableObject
    {
        var interactable = Box(name, x, 0, 0.6f, 1, true, "Interactuable").AddComponent<T>();
        interactable.Delay = delay;
        return interactable;
    }
}
