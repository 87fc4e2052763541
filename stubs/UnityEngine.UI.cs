// Stand-in for the Unity engine's UI: only what src/ calls.
namespace UnityEngine.UI;

public class Image : Component { public float fillAmount = 1; }

public class Text : Component { public string text; }
