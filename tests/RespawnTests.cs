/*
 * Checks collectables, the checkpoint, death in the pit with respawn, and the breakable platform,
 * walking or teleporting the player to each and reading the bar, spawn, saved flags and platform
 * state.
 */
using UnityEngine;
using Xunit;

public class RespawnTests : LevelTest
{
    /// <summary>
    /// First collectable with that id, or null when there is none, by Array.Find.
    /// </summary>
    static CollectableObject Collectable(CollectableId id) => System.Array.Find(GameController.Instance.collectables, c => c.id == id);

    [Fact]
    public void TouchingACollectableHidesItAndFillsTheNextSlot()
    {
        Run("right 40");
        Assert.False(Collectable(CollectableId.GoldenDisc).gameObject.activeSelf);
        Assert.Equal(new[] { "GoldenDisc" }, Bar);
        // The Antena hangs high: walking under it does not take it, a jump does.
        Run("right 30");
        Assert.True(Collectable(CollectableId.Antena).gameObject.activeSelf);
        Run("jump 1", "wait 15");
        Assert.Equal(new[] { "GoldenDisc", "Antena" }, Bar);
    }

    [Fact]
    public void CheckpointBecomesTheSpawnSavesWhatWasGrabbedAndRestoresItsPlatforms()
    {
        Run("right 40");
        SkipDialog();
        // At 23 walking left breaks the platform; walking back right and waiting 60 frames lets
        // its floor go.
        Teleport(23);
        Run("left 8", "right 10", "wait 60");
        Assert.False(Game.platform.floorCollider.activeSelf);

        // 16.5 walks into the checkpoint, which saves the GoldenDisc taken before it, not the
        // Antena never taken, and restores the broken platform.
        Teleport(16.5f);
        Run("right 10");
        Assert.Equal("Checkpoint", GameController.Instance.lastSpawn.gameObject.name);
        Assert.True(Collectable(CollectableId.GoldenDisc).Saved);
        Assert.False(Collectable(CollectableId.Antena).Saved);
        Assert.True(Game.platform.floorCollider.activeSelf);
        Assert.Equal(PlatformState.Normal, Game.platform.state);
    }

    [Fact]
    public void FallingIntoThePitKillsAndRestartsAtTheLastSpawn()
    {
        Run("right 40");
        SkipDialog();
        Teleport(16.5f);
        Run("right 20");
        SkipDialog();
        // Takes the SolarPanel after the checkpoint, then stands on the breakable platform until it gives way.
        Run("right 32");
        Assert.Equal(new[] { "GoldenDisc", "SolarPanel" }, Bar);
        WaitUntil(() => !Player.IsAlive);
        Assert.False(GameController.Instance.screenController.follow);
        Assert.False(PlayerInput.enabled);
        Assert.Equal("IsDead", Player.anim.state);

        // Respawn comes within 60 frames at 160/9, the checkpoint's spawn; the SolarPanel taken
        // after the checkpoint is dropped from the bar and put back in the level.
        WaitUntil(() => Player.IsAlive, 60);
        Run("wait 10");
        Assert.Equal(160f / 9, Position.x, 3);
        Assert.True(Player.IsGrounded());
        Assert.True(PlayerInput.enabled);
        Assert.Equal(new[] { "GoldenDisc" }, Bar);
        Assert.True(Collectable(CollectableId.SolarPanel).gameObject.activeSelf);
        Assert.False(Collectable(CollectableId.SolarPanel).Grabed);
        Run("right 20");
        Assert.Equal(new[] { "GoldenDisc", "SolarPanel" }, Bar);
    }

    [Fact]
    public void BreakablePlatformBreaksOnTouchAndItsFloorGoesAtTheClipsEnd()
    {
        Teleport(23);
        // The platform counts as destroyed as soon as the player touches it, while its floor is
        // still there 40 frames later and gone 20 after that.
        Run("left 8");
        Assert.Equal(PlatformState.Destroyed, Game.platform.state);
        Run("right 10", "wait 30");
        Assert.True(Game.platform.floorCollider.activeSelf);
        Run("wait 20");
        Assert.False(Game.platform.floorCollider.activeSelf);
        Assert.False(Game.platform.GetComponent<BoxCollider2D>().enabled);
        // With the floor gone, the player falls through.
        Teleport(21.5f);
        Run("wait 30");
        Assert.True(Position.y < -1);
    }
}
