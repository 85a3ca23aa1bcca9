// Stand-in for EasyFont: a text mesh that holds its Text.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text { get; set; } = "";
}
