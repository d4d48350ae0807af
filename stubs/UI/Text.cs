// Stand-in for Unity's UnityEngine.UI.Text, outside Unity: holds the text, draws nothing.
namespace UnityEngine.UI
{
    /// <summary>
    /// A text on the screen.
    /// </summary>
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
