using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a scene through the host's own commands and keeps what it prints.
public abstract class HostTest
{
    protected readonly List<string> log = new List<string>();

    protected HostTest() => Engine.Output = log.Add;

    protected void Play(string scene, params string[] commands)
    {
        Program.Start(scene);
        Run(commands);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var c in commands) Program.Command(c);
    }

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    protected static Vector3 At(string name) => GameObject.Find(name).transform.position;
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected int Count(string line) => log.Count(l => l == line);

    // The sound lines but footsteps, and the scene lines, in the order they were printed.
    protected string[] Heard => log.Where(l => l.StartsWith("sound") && !l.Contains("Walk") || l.StartsWith("scene:")).ToArray();
}
