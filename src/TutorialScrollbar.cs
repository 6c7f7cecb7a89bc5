/*
 * Marks a scrollbar with its tutorial type and caches the Scrollbar component on the same object
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScrollbar : MonoBehaviour
{
    public ETutorialScrollbarType ScrollbarType;

    public Scrollbar Scrollbar { get; set; }
    public void Awake()
    {
        Scrollbar = GetComponent<Scrollbar>();
    }
}
