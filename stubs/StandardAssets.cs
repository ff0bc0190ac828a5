// Stand-ins for the engine maker's character controllers, which Cambio only turns on and off.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour { }
    public class ThirdPersonUserControl : MonoBehaviour { }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour { }
}
