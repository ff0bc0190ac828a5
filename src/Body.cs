/*
 * Base for possessable bodies; its virtual Start marks each one possessable.
 */
using UnityEngine;

public class Body : MonoBehaviour {

    public bool canBePosessed;

    public virtual void Start()
    {
        canBePosessed = true;
    }
}
