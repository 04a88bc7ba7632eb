// Stand-in for the NGUI plug-in's widgets that the game's scripts set: they keep the value, and
// nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}
