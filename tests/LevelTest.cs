using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the menu, as the example does, and plays into the level.</summary>
public abstract class LevelTest
{
    protected LevelTest()
    {
        Game.Start();
        Game.Run("play");
    }

    protected static CharacterController Player => Game.player;
    protected static Vector3 Position => Player.transform.position;
    protected static UIDialogController Dialog => UIController.Instance.dialogController;
    protected static InputController PlayerInput => Player.GetComponent<InputController>();
    protected static string[] Bar => UIController.Instance.GetCollectables().Select(icon => icon.name).ToArray();

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Game.Run(command);
    }

    protected static void WaitUntil(Func<bool> condition, int frames = 300)
    {
        for (int i = 0; i < frames && !condition(); i++) Run("wait 1");
        Assert.True(condition());
    }

    /// <summary>Waits for a dialog, presses Jump until it closes, then lets the camera follow the player again.</summary>
    protected static void SkipDialog()
    {
        WaitUntil(() => Dialog.DialogActive);
        for (int i = 0; i < 20 && Dialog.DialogActive; i++) Run("jump 1");
        Assert.False(Dialog.DialogActive);
        Run("wait 1");
    }

    /// <summary>Puts the player at (x, y) for the next frame's physics step, to reach far parts of the level quickly.</summary>
    protected static void Teleport(float x, float y = 0)
    {
        Player.transform.position = new Vector3(x, y, 0);
        Run("wait 1");
    }

    protected static void Grab(params CollectableId[] ids)
    {
        foreach (var collectable in GameController.Instance.collectables.Where(c => ids.Contains(c.id)))
            Teleport(collectable.transform.position.x, collectable.transform.position.y);
        Run("wait 60");
    }

    protected static void Use(float x)
    {
        Teleport(x);
        Run("action");
    }
}
