// Plain stand-in for TextMeshPro, not the real package: a text holds its string and its sprite set,
// and nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text;
        public TMP_SpriteAsset spriteAsset;
    }

    public class TMP_SpriteAsset
    {
        public string name;
    }
}
