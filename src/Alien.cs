/*
 * Player body whose Life falls with damage; damage reaching zero loads the game-over scene. Start
 * publishes the instance through the static Singleton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Alien : Body {

    public const float MaxLife = 100;

    public Animal animalPossesed;
    public static Alien Singleton;
    public float Life = MaxLife;

    public override void Start()
    {
        base.Start();

        canBePosessed = false;
        Singleton = this;
    }

    public static void Death()
    {
        SceneManager.LoadScene(MySceneManager.GameOver);
    }

    public static void Win()
    {
        SceneManager.LoadScene(MySceneManager.Win);
    }

    public void ReduceLife(float damage)
    {
        // Damage that reaches zero calls Death without lowering Life, e.g. Life 30 and damage 30.
        if(this.Life - damage <= 0)
        {
            Death();
        }
        else
        {
            this.Life -= damage;
            LevelHelper.Singleton.OnDamageStart();
        }

    }
}
