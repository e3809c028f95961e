/*
 * Plays frames to check dialogs: intro timing, typing, Jump rushing and advancing lines, trigger
 * groups that hold the character still and open once, and a group opened on request.
 */
using UnityEngine;
using Xunit;

public class DialogTests : LevelTest
{
    [Fact]
    public void IntroOpensAfterTwoSecondsTypesOutRushesAdvancesAndCloses()
    {
        Run("wait 100");
        Assert.False(Dialog.DialogActive);
        Run("wait 1");
        Assert.True(Dialog.DialogActive);
        Assert.False(PlayerInput.enabled);
        Run("wait 3");
        Assert.Equal("Welc", Dialog.dialog.text);
        // The line is still typing, so this Jump shows it whole and the next one moves to a line
        // that types again.
        Run("jump 1");
        Assert.Equal("Welcome, traveller.", Dialog.dialog.text);
        Run("jump 1");
        Assert.StartsWith("F", Dialog.dialog.text);
        Assert.NotEqual("Find the parts of the ship.", Dialog.dialog.text);

        // Moved off so that closing the dialog can be seen to put the camera back at the origin.
        Camera.main.transform.position = new Vector3(3, 3, -10);
        Run("jump 1", "jump 1");
        Assert.False(Dialog.DialogActive);
        Assert.True(PlayerInput.enabled);
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        // Jump is read after the frame's Update, so the press that closes the dialog does not also make the player jump.
        Run("wait 10");
        Assert.Equal(0f, Position.y, 2);
    }

    [Fact]
    public void TriggerOpensTheNextGroupOnceWhileTheCharacterStandsStill()
    {
        SkipDialog();
        // 160/9 is where the camera sits for the second screen; walking right from there reaches
        // the trigger.
        Teleport(160f / 9);
        Run("right 20");
        Assert.True(Dialog.DialogActive);
        float x = Position.x;
        Run("right 5");
        Assert.Equal(x, Position.x);

        // The first press shows the whole line, though the last dialog closed with Jump still down.
        Run("jump 1");
        Assert.Equal("Mind the floor ahead.", Dialog.dialog.text);
        SkipDialog();
        // Leaving and re-entering the trigger opens nothing.
        Run("left 20", "right 20", "wait 20");
        Assert.False(Dialog.DialogActive);
    }

    [Fact]
    public void SpecificGroupOpensTheOneAskedForAndTheBoxSnapsBackToItsParentsOrigin()
    {
        SkipDialog();
        // Moved off so that opening a group can be seen to reset it to its parent's origin.
        Dialog.dialogBox.transform.localPosition = new Vector3(4, 2, 0);
        Game.director.processSpecificDialogGroup(3);
        WaitUntil(() => Dialog.DialogActive);
        Run("jump 1");
        Assert.Equal("The ship is ready, but the music is missing.", Dialog.dialog.text);
        Assert.Equal(Vector3.zero, Dialog.dialogBox.transform.localPosition);
    }
}
