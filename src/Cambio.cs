/*
 * Clicking this object hands control to it: the camera is retargeted here, the alien body is
 * hidden, and the previous camera target's character scripts are switched off while this object's
 * are switched on. Start needs Alien.Singleton already set by Alien.Start.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Characters.ThirdPerson;

public class Cambio : MonoBehaviour {
    GameObject miCamara;
    GameObject alienGO;

   
    void Start () {
        alienGO = Alien.Singleton.gameObject;
        miCamara = GameObject.FindGameObjectWithTag("MainCamera");
    }

    void Update () {

    }

   public void OnMouseDown() {
        myAutoCam camA = miCamara.GetComponent<myAutoCam>();
        // The previous target must be read before SetTarget replaces it.
        GameObject nuevoAlien = camA.Target.gameObject;
        camA.SetTarget(transform);
        alienGO.SetActive(false);
        nuevoAlien.GetComponent<ThirdPersonCharacter>().enabled = false;
        nuevoAlien.GetComponent<ThirdPersonUserControl>().enabled = false;
        nuevoAlien.GetComponent<FirstPersonController>().enabled = false;
        gameObject.GetComponent<ThirdPersonCharacter>().enabled = true;
        gameObject.GetComponent<ThirdPersonUserControl>().enabled = true;
        gameObject.GetComponent<FirstPersonController>().enabled = true;
    }
}
