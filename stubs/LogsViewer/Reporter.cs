// Stand-in for the Unity Logs Viewer plug-in's Reporter component (the in-game log console): the game
// forwards its OnGUI to OnGUIDraw; nothing is drawn here.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw() { }
}
