// The engine's part for one level: builds it, runs frames, sends clicks and contacts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Characters.ThirdPerson;

public static class Program
{
    /// <summary>
    /// Handles to the built level, reassigned by every BuildLevel; the tests read them through a
    /// static import of Program.
    /// </summary>
    public static GameObject alien, animal1, animal2, cam, guard, mover, winZone;
    public static ProgressBar bar;

    /// <summary>
    /// Runs a scripted tour of the level and prints what each step changed: settle, hand control to
    /// each animal, touch the guard's point, chase, damage, win, then rebuild and take a full hit.
    /// </summary>
    public static void Main()
    {
        BuildLevel();
        // 50 frames of 0.02 s make one second of game time; the first of them runs every Start.
        Frames(50);
        var agent = guard.GetComponent<NavMeshAgent>();
        Console.WriteLine($"camera {cam.transform.position} facing {cam.transform.forward}, mover {mover.transform.position} facing {mover.transform.forward}, guard to {agent.destination}");
        foreach (var animal in new[] { animal1, animal2 })
        {
            animal.SendMessage("OnMouseDown");
            // Names the bodies whose three controllers are all enabled, which the tests expect to
            // be just the one in control.
            var on = new[] { alien, animal1, animal2 }.Where(b => Controllers(b).All(c => c)).Select(b => b.name);
            Console.WriteLine($"click {animal.name}: alien active {alien.activeSelf}, camera on {cam.GetComponent<myAutoCam>().Target.gameObject.name}, controlled {string.Join(" ", on)}");
        }
        // The guard touches its first patrol point; the tests expect its tag to read Tame after
        // touching the point it is heading for.
        guard.SendMessage("OnTriggerEnter", guard.GetComponent<Routine>().Routes[0].GetComponent<Collider>());
        Console.Write("guard " + guard.tag);
        guard.tag = "Triggered";
        // One frame so the guard reacts to the new tag; the tests expect it then to head for the
        // alien with Forward set to 1.
        Frames(1);
        Console.WriteLine($", Triggered to {agent.destination}, Forward {guard.GetComponent<Animator>().values["Forward"]}");
        Alien.Singleton.ReduceLife(30);
        Console.WriteLine($"life {Alien.Singleton.Life}, bar {bar.Progress.fillAmount}");
        winZone.SendMessage("OnTriggerEnter", alien.GetComponent<Collider>());
        // Loading Win clears every object, so the level is built again and framed once, letting
        // Start point Alien.Singleton at the new alien before the final hit.
        BuildLevel();
        Frames(1);
        Alien.Singleton.ReduceLife(100);
    }

    public static void BuildLevel()
    {
        // The stub's LoadScene empties the object list and pending coroutines, so it must come
        // before any Make; anything made earlier would be lost.
        SceneManager.LoadScene("Level");
        alien = Make("Alien", 0, 0, "Alien");
        alien.AddComponent<Alien>();
        animal1 = Make("Animal1", 5, 0);
        animal2 = Make("Animal2", -5, 0);
        foreach (var body in new[] { alien, animal1, animal2 })
        {
            if (body != alien) body.AddComponent<Animal>();
            if (body != alien) body.AddComponent<Cambio>();
            // Every body carries all three controllers but only the alien's start enabled, so the
            // alien is the one controlled at first.
            body.AddComponent<ThirdPersonCharacter>().enabled = body == alien;
            body.AddComponent<ThirdPersonUserControl>().enabled = body == alien;
            body.AddComponent<FirstPersonController>().enabled = body == alien;
        }
        cam = Make("Camera", 0, -8, "MainCamera");
        // The tests expect the camera, after 150 frames, to rest 2 up and 3 behind whichever body
        // it follows.
        cam.AddComponent<myAutoCam>().MasterCharacter = alien;
        bar = Make("LifeBar").AddComponent<ProgressBar>();
        bar.gameObject.AddComponent<Image>();
        // Fill and Text are children of the bar so lookups in the bar's children reach them,
        // besides the Image on the bar itself.
        Make("Fill", parent: bar.transform).AddComponent<Image>().type = Image.Type.Filled;
        Make("Text", parent: bar.transform).AddComponent<Text>();
        Make("LevelHelper").AddComponent<LevelHelper>().LifeBar = bar;
        guard = Make("Guard", 0, -10, "Patrolling");
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<Animator>();
        // The guard starts at z=-10 and patrols between (0,10) and (10,10), in list order.
        guard.AddComponent<Routine>().Routes = new() { Make("Point1", 0, 10, "PatrolPoint"), Make("Point2", 10, 10, "PatrolPoint") };
        mover = Make("Mover");
        var rotacion = mover.AddComponent<Rotacion>();
        // Speed 1 and 90 per second: in the tests one 1 s frame leaves the mover at z=-1 facing
        // +x.
        rotacion.velocidad = 1;
        rotacion.velocidadRotacion = 90;
        winZone = Make("WinZone");
        winZone.AddComponent<WinZone>();
    }

    public static void Frames(int count)
    {
        // Fixed 0.02 s step, so count frames cover count × 0.02 s of game time.
        for (int i = 0; i < count; i++) MonoBehaviour.Frame(0.02f);
    }

    /// <summary>
    /// Order is ThirdPersonCharacter, ThirdPersonUserControl, FirstPersonController; throws for an
    /// object that lacks any of them.
    /// </summary>
    public static bool[] Controllers(GameObject body) => new[] { body.GetComponent<ThirdPersonCharacter>().enabled, body.GetComponent<ThirdPersonUserControl>().enabled, body.GetComponent<FirstPersonController>().enabled };

    static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", Transform parent = null)
    {
        // Every object gets a Collider so it can be passed as the argument of an OnTriggerEnter
        // message; y is always 0.
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, 0, z);
        made.transform.parent = parent;
        made.AddComponent<Collider>();
        return made;
    }
}
