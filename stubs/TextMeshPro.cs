// Stands in for TextMesh Pro's UI text: it keeps the text it is given.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
