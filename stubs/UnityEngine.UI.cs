// Stand-in for Unity's UI classes that the game uses.
namespace UnityEngine.UI;

public class RawImage : Behaviour { }

public class Text : Behaviour
{
    public string text;
}
