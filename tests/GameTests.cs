using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;
using static Program;

public class GameTests
{
    public GameTests() { BuildLevel(); Frames(1); }

    [Fact]
    public void LevelStartRunsEveryStart()
    {
        // The alien ends Start not possessable, while the animals keep Body's true.
        Assert.False(Alien.Singleton.canBePosessed);
        Assert.True(animal1.GetComponent<Animal>().canBePosessed);
    }

    [Fact]
    public void ClickMovesControlOn()
    {
        animal1.SendMessage("OnMouseDown");
        Assert.False(alien.activeSelf);
        Assert.All(Controllers(alien), Assert.False);
        animal2.SendMessage("OnMouseDown");
        Assert.Same(animal2.transform, cam.GetComponent<myAutoCam>().Target);
        Assert.All(Controllers(animal1), Assert.False);
        Assert.All(Controllers(animal2), Assert.True);
    }

    [Fact]
    public void CameraFollowsItsBody()
    {
        Frames(150);
        // 150 frames are 3 s; the camera sits 2 up and 3 behind the alien at the origin, and its
        // forward (0,-0.32,0.95) is the direction from (0,2,-3) to (0,1,0).
        Assert.Equal("(0.00, 2.00, -3.00)", cam.transform.position.ToString());
        Assert.Equal("(0.00, -0.32, 0.95)", cam.transform.forward.ToString());
        animal1.SendMessage("OnMouseDown");
        Frames(150);
        // Same offset from animal1 at x=5 once it is followed.
        Assert.Equal("(5.00, 2.00, -3.00)", cam.transform.position.ToString());
    }

    [Fact]
    public void DamageShowsOnTheBarUntilGameOver()
    {
        Alien.Singleton.ReduceLife(30);
        // 30 damage leaves 70 of 100, a 0.7 fill.
        Assert.Equal(0.7f, bar.Progress.fillAmount, 0.0001f);
        Alien.Singleton.ReduceLife(70);
        // The hit of 70 that would empty life loads GameOver, and Life still reads 70 afterwards.
        Assert.Equal("GameOver", SceneManager.loadedScene);
        Assert.Equal(70, Alien.Singleton.Life);
    }

    [Fact]
    public void ContactLoadsWin()
    {
        winZone.SendMessage("OnTriggerEnter", alien.GetComponent<Collider>());
        Assert.Equal("Win", SceneManager.loadedScene);
    }

    [Fact]
    public void GuardPatrolsIdlesAndChases()
    {
        var routine = guard.GetComponent<Routine>();
        var (first, second) = (routine.Routes[0], routine.Routes[1]);
        var values = guard.GetComponent<Animator>().values;
        // Sends a contact with a point, then checks the tag it leaves.
        void Touch(GameObject point, string tagAfter)
        {
            guard.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
            Assert.Equal(tagAfter, guard.tag);
        }
        // Sets the tag, runs one frame and checks where the agent heads.
        void HeadsFor(GameObject target, string tag)
        {
            guard.tag = tag;
            Frames(1);
            Assert.Equal(target.transform.position, guard.GetComponent<NavMeshAgent>().destination);
        }
        HeadsFor(first, "Patrolling");
        // Touching a point other than the current target changes nothing.
        Touch(second, "Patrolling");
        // Touching the target point turns the guard Tame; a Tame frame sets OnGround true and
        // Forward 0.
        Touch(first, "Tame");
        Frames(1);
        Assert.Equal(true, values["OnGround"]);
        Assert.Equal(0f, values["Forward"]);
        HeadsFor(second, "Patrolling");
        Touch(second, "Tame");
        // After the second point the route wraps back to the first.
        HeadsFor(first, "Patrolling");
        HeadsFor(alien, "Triggered");
        Assert.Equal(1f, values["Forward"]);
        // With no routes, patrolling keeps the last destination, the alien, and touching a point
        // leaves the tag Patrolling.
        routine.Routes.Clear();
        HeadsFor(alien, "Patrolling");
        Touch(first, "Patrolling");
    }

    [Fact]
    public void MovingObjectMovesBackAndTurnsPerSecond()
    {
        // A fresh level, so the constructor's 0.02 s frame has not moved the mover and one 1 s
        // frame starts from the origin.
        BuildLevel();
        MonoBehaviour.Frame(1);
        Assert.Equal("(0.00, 0.00, -1.00)", mover.transform.position.ToString());
        Assert.Equal(1, mover.transform.forward.x, 3);
    }

    [Fact]
    public void ProgressBarKeepsItsRulesAndFadesEveryPart()
    {
        bar.Current = 25;
        // -1 and 101 are refused, and setting Max to 10 is refused too, so the fill stays 25/100.
        bar.Current = -1;
        bar.Current = 101;
        bar.Max = 10;
        Assert.Equal(0.25f, bar.Progress.fillAmount);
        Assert.Equal(100, bar.Max);
        // The fade reaches the background, fill and text alike.
        bar.CrossFadeAlpha(0.3f, 1, false);
        Assert.All(new Graphic[] { bar.Background, bar.Progress, bar.Text }, part => Assert.Equal(0.3f, part.alpha));
    }
}
