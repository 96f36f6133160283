// Stand-in for TextMeshPro, which these machines lack: a UI text holds its text, and nothing is drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
