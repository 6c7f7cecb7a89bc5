/*
 * Shows a random sprite from a serialized list on a sibling Image. Depending on a flag, it picks
 * once at Awake or again each time the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomImage : MonoBehaviour
{
    [SerializeField]
    private Sprite[] _sprites = null;

    [SerializeField]
    private bool _changeOnEnable = true;

    private Image _image = null;

    private void Awake()
    {
        _image = GetComponent<Image>();

        if (!_changeOnEnable)
        {
            Randomize();
        }
    }

    private void OnEnable()
    {
        if (_changeOnEnable)
        {
            Randomize();
        }
    }

    private void Randomize()
    {
        // An empty array leaves the image unchanged.
        if (_sprites.Length > 0)
        {
            // The int overload excludes the max, so indices run from 0 to Length-1.
            int randomImageIndex = Random.Range(0, _sprites.Length);
            _image.overrideSprite = _sprites[randomImageIndex];
        }
    }
}
