/*
 * Sets Singleton on Start; OnDamageStart copies the alien's maximum and current life onto LifeBar.
 */
using UnityEngine;

public class LevelHelper : MonoBehaviour {

    public static LevelHelper Singleton;
    public ProgressBar LifeBar;

    void Start()
    {
        Singleton = this;
    }

    public void OnDamageStart()
    {
        LifeBar.Max = Alien.MaxLife;
        LifeBar.Current = Alien.Singleton.Life;
    }
}
