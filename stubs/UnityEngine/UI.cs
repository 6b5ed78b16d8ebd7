// Stand-in for the engine's uGUI (namespace UnityEngine.UI): only the members the game's scripts call.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}
