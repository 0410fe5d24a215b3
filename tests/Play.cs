using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through the engine's stand-in as a player does: clicks, presses, frames.
/// </summary>
static class Play
{
    public static void MainMenu()
    {
        Scenes.Register();
        Engine.quit = false;
        SceneManager.LoadScene(0);
        Engine.RunFrame();
    }

    public static void NewGame()
    {
        MainMenu();
        Press("NewGameBtn");
    }

    public static void Click(string name)
    {
        Assert.True(Engine.Click(name), "click " + name);
        Engine.RunFrames(Program.FramesPerCommand);
    }

    public static void Press(string name)
    {
        Assert.True(Engine.Press(name), "press " + name);
        Engine.RunFrames(Program.FramesPerCommand);
    }

    // A roll of known steps for the player playing, from a placed field, through the game's own calls.
    public static void Move(int from, int steps)
    {
        GameControl.PlayerPlaying().GetComponent<FollowThePath>().setCurrentWaypoint(from);
        GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled = false;
        EndTurnControl.EndTurnBtnOn();
        GameControl.housesToMove = steps;
        GameControl.MovePlayer(DicesManager.whosTurn);
        Engine.RunFrames(Program.FramesPerCommand);
    }

    public static Player Player(int n) => Rocket(n).GetComponent<Player>();
    public static GameObject Rocket(int n) => GameObject.Find("Rocket0" + n);
    public static Planet Planet(int field) => GameObject.Find("Field" + field.ToString("00")).GetComponent<Planet>();
    public static string Text(string name) => GameObject.Find(name)?.GetComponent<Text>().text;
    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static bool CanPress(string name) => GameObject.Find(name)?.GetComponent<Button>().interactable == true;
    public static bool DiceOn => GameObject.Find("DicesManager").GetComponent<BoxCollider2D>().enabled;
    public static int Face(int n) => int.Parse(GameObject.Find("Dice0" + n).GetComponent<SpriteRenderer>().sprite.name);

    public static int Field(int n) => Program.Field(Rocket(n).GetComponent<FollowThePath>());

    // Players 2 to 4 each move to the quiet Field10 and end their turn.
    public static void OthersPlayQuietTurns()
    {
        for (int n = 2; n <= 4; n++)
        {
            Move(0, 10);
            Press("EndTurnBtn");
        }
    }
}
