/*
 * Component holding a GameObject reference and a 16/9 screen-ratio constant; Start is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileScreenNotchAdaptator : MonoBehaviour
{
    [SerializeField]
    private GameObject ObjectToActivate;

    private const float MAX_MOBILE_SCREEN_RATIO = 1.777f; // 16/9

    private void Start()
    {
    }
}
