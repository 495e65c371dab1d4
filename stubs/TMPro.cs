// Stand-in for TextMesh Pro: a text keeps its string, and the program prints it instead of drawing it.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
        public bool enabled = true;
    }
}
