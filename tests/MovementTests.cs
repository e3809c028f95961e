/*
 * Plays the level to check the menu's play and exit, walking and facing, jump heights, camera
 * moves at screen edges, and the HUD.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MovementTests : LevelTest
{
    [Fact]
    public void MenuPlayLoadsTheLevelAndExitQuits()
    {
        Assert.Equal(1, Engine.Scene);
        Game.Start();
        Game.Run("exit");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void WalkMovesFacesTheWayAndIsSlowerInTheAir()
    {
        // The axis is read in Update, so the first frame still moves with the previous value.
        Run("right 11");
        // Ten moving frames reach x = 1, 0.1 a frame.
        Assert.Equal(1f, Position.x, 3);
        Assert.True(Player.anim.transform.localScale.x > 0);
        Run("jump 1");
        float x = Position.x;
        Run("right 11");
        // In the air the same command covers 0.65, 65% of the ground distance.
        Assert.Equal(0.65f, Position.x - x, 3);
        Run("wait 60", "left 2");
        Assert.True(Player.anim.transform.localScale.x < 0);
    }

    float Peak(string press, int frames = 60)
    {
        float top = Position.y;
        Run(press);
        for (int i = 0; i < frames; i++)
        {
            top = Math.Max(top, Position.y);
            Run("wait 1");
        }
        return top;
    }

    [Fact]
    public void JumpHoldHigherDoubleJumpOnceAndJumpAgainAfterLanding()
    {
        SkipDialog();
        float tap = Peak("jump 1");
        Assert.InRange(tap, 1.5f, 2.5f);
        Assert.True(Player.IsGrounded());
        Assert.True(Peak("jump 10") > tap + 0.3f);

        // The second press 10 frames into a jump is the double jump, reaching higher than a tap; a
        // third press in the air leaves the fall going.
        Run("jump 1", "wait 10");
        Assert.True(Peak("jump 1", 25) > tap + 0.5f);
        Assert.True(Player.rigidbody2d.velocity.y < 0);
        Run("jump 1");
        Assert.True(Player.rigidbody2d.velocity.y < 0);

        WaitUntil(() => Player.IsGrounded());
        // After landing, a tap reaches the first tap's height again, so the double jump has been
        // given back.
        Assert.InRange(Peak("jump 1"), tap - 0.1f, tap + 0.1f);
    }

    [Fact]
    public void CrossingAScreenEdgeMovesTheCamera()
    {
        var camera = Camera.main.transform;
        Run("right 91");
        Assert.Equal(160f / 9, camera.position.x, 3);
        Run("left 4");
        Assert.Equal(0f, camera.position.x, 3);

        // Past the bottom or top edge the camera goes a screen and 5 that way, the player 5, and both stay there.
        Teleport(0, -5.5f);
        // From camera 0, -15 is a screen of 10 plus 5 down, and the player's -5.5 becomes -10.5;
        // from there -9.5 is past the top edge, so both move back up, to 0 and -4.5.
        Assert.Equal(-15f, camera.position.y, 3);
        Assert.Equal(-10.5f, Position.y, 1);
        Teleport(0, -9.5f);
        Assert.Equal(0f, camera.position.y, 3);
        Assert.Equal(-4.5f, Position.y, 1);
        Run("wait 1");
        Assert.Equal(0f, camera.position.y, 3);
    }

    [Fact]
    public void HudShowsEnergyStealthAndCollectables()
    {
        var ui = UIController.Instance;
        ui.SetEnergyBar(2);
        Assert.Equal(new[] { true, true, false }, new[] { ui.energyBar.eBar1, ui.energyBar.eBar2, ui.energyBar.eBar3 }.Select(bar => bar.activeSelf));
        ui.SetEnergyBar(0);
        Assert.False(ui.energyBar.eBar1.activeSelf);
        GameController.Instance.SetStealthLevel(2);
        Assert.Equal("Hunted", ui.stealthIcon.icon.sprite.name);
        Assert.Empty(ui.GetCollectables());
        Run("right 40");
        Assert.Equal(new[] { "GoldenDisc" }, Bar);
    }
}
