/*
 * Drives the level's interactables through the action command and checks the results: piece
 * options and cooldown, the door puzzle, the Voyager ship, the phonograph's music and the scenes
 * loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static CollectableId;
using static SequencePuzzleOptions;

public class InteractTests : LevelTest
{
    static AudioSource Music => GameController.Instance.audiosource;

    [Fact]
    public void ActionUsesTheInteractableInsideItsTriggerAfterItsCooldown()
    {
        var piece = Game.pieces[0];
        // Walking left 21 frames puts the player inside the first piece's trigger.
        Run("left 21", "action");
        Assert.Equal(Square, piece.CurrentOption.option);
        // Pressed again at once, the cooldown leaves the option as it is; after 15 frames the next
        // action moves it on.
        Run("action");
        Assert.Equal(Square, piece.CurrentOption.option);
        Run("wait 15", "action");
        Assert.Equal(Triangle, piece.CurrentOption.option);
        Run("right 10", "wait 15", "action");
        Assert.Equal(Triangle, piece.CurrentOption.option);
    }

    [Fact]
    public void PuzzleOpensTheDoorWithTheRightKeyAndShowsTheWrongDialogOtherwise()
    {
        SkipDialog();
        // Acting at -6.5 before the pieces are set gives the wrong dialog and leaves the door's
        // animation state empty.
        Use(-6.5f);
        WaitUntil(() => Dialog.dialog.text == "That does not work.");
        SkipDialog();
        Assert.Equal("", Game.puzzle.theDoor.anim.state);

        // -2 and -3.5 hold the first two pieces: one action gives Square, two with the cooldown
        // between give Triangle, and the third is left alone.
        Use(-2);
        Use(-3.5f);
        Run("wait 15", "action", "wait 60");
        Use(-6.5f);
        Assert.Equal(new[] { Square, Triangle, Circle }, Game.pieces.Select(piece => piece.CurrentOption.option));
        Assert.Equal("Open", Game.puzzle.theDoor.anim.state);
        Assert.False(Dialog.DialogActive);

        Game.puzzle.ResetPuzzle();
        Assert.All(Game.pieces, piece => Assert.Equal(Circle, piece.CurrentOption.option));
        Game.puzzle.theDoor.CloseDoor();
        Assert.Equal("Close", Game.puzzle.theDoor.anim.state);
    }

    [Theory]
    [InlineData("The ship is ready. Farewell!", 0, GoldenDisc, SolarPanel, Antena)]
    [InlineData("The ship is ready, but the music is missing.", 1, GoldenDisc, SolarPanel, Antena, Megafono)]
    [InlineData("That does not work.", 1, GoldenDisc, Antena, Megafono)]
    public void VoyagerNeedsTheThreePartsAndEndsTheLevelWithoutTheMegafono(string line, int sceneAfterDialog, params CollectableId[] parts)
    {
        SkipDialog();
        Grab(parts);
        Use(13);
        // The ship shows only with all three parts; with the Megafono too, the level stays at
        // scene 1 after the dialog.
        Assert.Equal(line != "That does not work.", Game.voyager.VoyagerShip.activeSelf);
        WaitUntil(() => Dialog.dialog.text == line);
        SkipDialog();
        Assert.Equal(sceneAfterDialog, Engine.Scene);
    }

    [Fact]
    public void PhonographWithTheMegafonoPlaysItsClipsInTurnAndGoesToTheMenuAfterItsDialog()
    {
        SkipDialog();
        Use(15);
        WaitUntil(() => Dialog.dialog.text == "That does not work.");
        Assert.False(Game.phonograph.phonograph.activeSelf);
        SkipDialog();
        Assert.Equal("Ambient", Music.clip.name);

        // With the Megafono taken, the same action shows the phonograph and starts the first song.
        Grab(Megafono);
        Use(15);
        Assert.True(Game.phonograph.phonograph.activeSelf);
        Assert.Equal("FirstSong", Music.clip.name);
        Assert.True(Music.isPlaying);
        WaitUntil(() => Dialog.dialog.text == "Let the record play.");
        // The first clip lasts 50 s; the second is tried from 47 s on, every second, until the first has ended.
        Run("wait 2450");
        Assert.Equal("FirstSong", Music.clip.name);
        Run("wait 100");
        Assert.Equal("SecondSong", Music.clip.name);
        Assert.True(Music.isPlaying);
        // The level stays loaded while the closing dialog is open and goes to the menu, scene 0,
        // once it is skipped.
        Assert.Equal(1, Engine.Scene);
        SkipDialog();
        Assert.Equal(0, Engine.Scene);
    }

    [Fact]
    public void NextLevelTriggerLoadsItsScene()
    {
        Teleport(24.5f);
        Run("right 10");
        Assert.Equal(2, Engine.Scene);
    }
}
