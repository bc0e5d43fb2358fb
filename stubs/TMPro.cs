// Stand-in for TextMeshPro, not the real package: the text component that src/ writes to.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
