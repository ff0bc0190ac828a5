/*
 * Keeps the camera heightCam above and radiusCam behind the character, easing toward that spot and
 * aiming at a point targetHeight above the character. Start overwrites any inspector values with
 * 2, 3 and 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraFollow : MonoBehaviour {
    
    private Vector3 CamPosition;

    public GameObject MasterCharacter;
    private bool ready;

    public float heightCam;
    public float radiusCam;
    public float targetHeight;


    void Start()
    {
        heightCam = 2f;
        radiusCam = 3f;
        targetHeight = 1f;
    }

    void Update () {
        // A character at the origin facing +z gives (0, 2, -3).
        CamPosition = new Vector3(MasterCharacter.transform.position.x, MasterCharacter.transform.position.y + heightCam, MasterCharacter.transform.position.z) + MasterCharacter.transform.forward * -1f * radiusCam;
        StartCoroutine("CamFollow");
        transform.LookAt(new Vector3(MasterCharacter.transform.position.x, MasterCharacter.transform.position.y + targetHeight , MasterCharacter.transform.position.z));
    }

    IEnumerator CamFollow()
    {
        ready = true;
        // This runs at once inside StartCoroutine; at 60 fps, 3 * deltaTime moves the camera about
        // 5% of the way.
        transform.position = Vector3.Slerp(transform.position, CamPosition, 3 * Time.deltaTime);
        yield return new WaitForSeconds(.01f);
        ready = false;
    }

}
