using UnityEngine;
using static UnityEngine.KeyCode;

// The engine stand-in is one shared world, so the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes of the start as a player would: frames with keys held.
/// </summary>
static class Play
{
    /// <summary>
    /// Starts the game, picks Start in the menu and runs Main's first frame.
    /// </summary>
    public static void LoadMain()
    {
        Scenes.Play();
        Engine.Frame(E);
        Engine.Frame();
    }

    public static void Keys(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    /// <summary>
    /// Presses the keys for a frame and lets them go for one.
    /// </summary>
    public static void Press(params KeyCode[] keys)
    {
        Engine.Frame(keys);
        Engine.Frame();
    }

    public static GameObject O(string name) => Scenes.objects[name];

    public static T S<T>(string name) where T : Component => O(name).GetComponent<T>();

    public static scrJogador Jogador => S<scrJogador>("Jogador");
    public static scrMissões Missoes => S<scrMissões>("Missoes");
    public static string Ajuda => S<UnityEngine.UI.Text>("TextoAjuda").text;
    public static float X(string name) => O(name).transform.position.x;

    /// <summary>
    /// Places the player on a room's floor, in place of walking there, and runs a frame.
    /// </summary>
    public static void Put(int room, float x)
    {
        O("Jogador").transform.position = new Vector3(x, Scenes.Floor(room), 0);
        Jogador.qualSalaPlayer = room;
        Engine.Frame();
    }

    /// <summary>
    /// Turns the three valves to their right numbers, 2, 4 and 1.
    /// </summary>
    public static void Valves()
    {
        Turn(2, 2);
        Turn(4, 4);
        Turn(6, 1);
    }

    /// <summary>
    /// Presses Up at the valve at x in room 41, turns times.
    /// </summary>
    public static void Turn(float x, int turns)
    {
        Put(41, x);
        for (int i = 0; i < turns; i++)
        {
            Press(UpArrow);
        }
    }

    public static void Generator()
    {
        Valves();
        Put(41, 18);
        Press(UpArrow);
    }

    /// <summary>
    /// Looks at the code on the lab computer and types it at the capsule computer.
    /// </summary>
    public static void Code()
    {
        Put(13, 60);
        Press(UpArrow);
        Press(DownArrow);
        Put(42, 50);
        Press(UpArrow);
    }
}
