/*
 * Exercises the game's scripts on scenes made by GameScene.Build. Play runs the first frame so
 * that every script has had Start, and then a test either drives more frames with chosen keys or
 * calls SymbolSelect directly. The results are read back from the ship's position, the fuel and
 * damage sliders, the welcome screen's flag, the sprite names in both slot panels and the
 * displays' active flags. Build empties the engine's object list, so a test can build a second
 * scene and use only that one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is static state in the engine stand-in, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Running the first frame here means every script's Start is done before a test presses keys.
    /// </summary>
    private static GameScene Play(int displays = 2)
    {
        var scene = GameScene.Build(displays);
        Engine.RunFrame();
        return scene;
    }

    /// <summary>
    /// Only x and y, as a tuple so that one Assert.Equal checks both.
    /// </summary>
    private static (float, float) Position(GameScene scene) =>
        (scene.Ship.transform.localPosition.x, scene.Ship.transform.localPosition.y);

    private static string[] Names(Image[] slots) => slots.Select(s => s.sprite.name).ToArray();

    [Fact]
    public void EachKeyMovesTheShipOneCellForFiveFuel()
    {
        var scene = Play();
        Engine.RunFrame(KeyCode.D);
        // One D moves the ship 100 from its start at -500, and fuel falls from 100 to 95.
        Assert.Equal((-400f, 100f), Position(scene));
        Assert.Equal(95, scene.Ship.Fuel.value);
        Engine.RunFrame(KeyCode.W);
        Assert.Equal((-400f, 200f), Position(scene));
        Engine.RunFrame(KeyCode.S);
        Assert.Equal((-400f, 100f), Position(scene));
        Engine.RunFrame(KeyCode.A);
        Assert.Equal((-500f, 100f), Position(scene));
        // Four moves at 5 fuel each: 100 - 20 = 80.
        Assert.Equal(80, scene.Ship.Fuel.value);
    }

    [Fact]
    public void MovesOffTheMapOrIntoACollidableTileAreBlocked()
    {
        var scene = Play();
        Engine.RunFrame(KeyCode.A);
        Assert.Equal((-500f, 100f), Position(scene));
        // A refused move costs no fuel.
        Assert.Equal(100, scene.Ship.Fuel.value);

        Engine.RunFrame(KeyCode.D);
        Engine.RunFrame(KeyCode.D);
        Assert.Equal((-400f, 100f), Position(scene));
        Assert.Equal(95, scene.Ship.Fuel.value);
        // The second D is refused, so fuel shows only the first move's 5. Damage still drops by
        // 10, the value Build gives a '#' tile.
        Assert.Equal(90, scene.Ship.Damage.value);
    }

    [Fact]
    public void KeysDownTogetherMoveOnlyTheFirstInTheChain()
    {
        var scene = Play();
        Engine.RunFrame(KeyCode.W, KeyCode.D);
        // With W and D both down, the ship only moves up, for one move's 5 fuel.
        Assert.Equal((-500f, 200f), Position(scene));
        Assert.Equal(95, scene.Ship.Fuel.value);
    }

    [Fact]
    public void EOrEscapeHidesTheWelcomeScreenAndMovesWorkBehindIt()
    {
        var scene = Play();
        Engine.RunFrame(KeyCode.D);
        // The screen is still shown, yet the D move went through behind it.
        Assert.True(scene.WelcomeScreen.activeSelf);
        Assert.Equal((-400f, 100f), Position(scene));
        Engine.RunFrame(KeyCode.E);
        Assert.False(scene.WelcomeScreen.activeSelf);

        // A rebuilt scene shows the screen again, so Escape is checked on its own.
        scene = Play();
        Engine.RunFrame(KeyCode.Escape);
        Assert.False(scene.WelcomeScreen.activeSelf);
    }

    [Fact]
    public void PickedSymbolsFillTheSlotsInOrderUntilTheyRunOut()
    {
        var scene = Play();
        // Six picks into five slots: the sixth, a square, finds no free slot.
        foreach (var button in new[] { 2, 0, 1, 3, 0, 2 })
            scene.Symbols.ChooseImage(scene.SymbolButtons[button]);
        Assert.Equal(new[] { "square", "circle", "triangle", "cross", "circle" }, Names(scene.PlayerSlots));
    }

    [Fact]
    public void SendShowsThePicksToTheAlienAndClearBlanksBothPanels()
    {
        var scene = Play();
        scene.Symbols.ChooseImage(scene.SymbolButtons[1]);
        scene.Symbols.ChooseImage(scene.SymbolButtons[3]);
        scene.Symbols.SendTransmission();
        // The two picks arrive in order, and the three unused slots stay blank.
        Assert.Equal(new[] { "triangle", "cross", "blank", "blank", "blank" }, Names(scene.AlienSlots));

        scene.Symbols.Clear();
        Assert.All(Names(scene.PlayerSlots).Concat(Names(scene.AlienSlots)), name => Assert.Equal("blank", name));
        // After Clear a pick lands in slot 1 again.
        scene.Symbols.ChooseImage(scene.SymbolButtons[0]);
        Assert.Equal("circle", scene.PlayerSlots[0].sprite.name);
    }

    [Fact]
    public void OnlyASecondConnectedDisplayIsActivated()
    {
        Play(2);
        Assert.Equal(new[] { false, true }, Display.displays.Select(d => d.active));
        Play(1);
        // With one display, none is activated.
        Assert.False(Display.displays[0].active);
    }
}
