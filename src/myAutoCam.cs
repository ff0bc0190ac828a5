/*
 * Follower whose target is MasterCharacter's transform; SetTarget swaps MasterCharacter to that
 * transform's object.
 */
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class myAutoCam : CameraFollow {

        public Transform Target { get { return MasterCharacter.transform; } }

        public void SetTarget(Transform newTarget)
        {
            MasterCharacter = newTarget.gameObject;
        }
    }
}
