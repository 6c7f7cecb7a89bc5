using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class MobileScreenAdaptor : MonoBehaviour
{
    [SerializeField]
    private CanvasScaler HUDCanvasScaler;

#if UNITY_ANDROID || UNITY_IOS
    private const float MAX_MOBILE_SCREEN_RATIO = 1.777f; // 16/9
    public float DefaultHeight = 900;
#else
    public float DefaultHeight = 1080;
#endif

    public void Start()
    {
        if(HUDCanvasScaler == null)
        {
            HUDCanvasScaler = GetComponent<CanvasScaler>();
        }
    }
}
