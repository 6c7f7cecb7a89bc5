/*
 * Base behaviour for a UI screen that the ScreenManager singleton drives. During Awake it wires an
 * optional back button to OnBackButtonClick, it stores an arbitrary init object passed in through
 * InitInfo, and it offers hide, back and focus operations that subclasses override. Going back
 * either asks the manager to change to the last screen on its stack using BackTransition, or shows
 * the last screen and then hides this one. Width and Height read and write the window size through
 * two optional components, returning 0 or doing nothing when those components are not assigned.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace LorvaTor.ScreenModule
{
    public class BaseScreen : MonoBehaviour
    {
        [Header("Back Button")]
        [FormerlySerializedAs("AndroidBackButton")]
        public Button BackButton;
        public bool PreventBackButtonTransition = false;
        
        [HideInInspector]
        public EScreen ScreenEnumValue;

        [Header("Transition")]
        [SerializeField]
        [Tooltip("If true, screen will get focus automatically when shown. If false, focus must be give manually in code.")]
        public bool AutoFocus = true;
        public EScreenTransition BackTransition;
        public bool CanBeFocused = false;
        private object m_InitInfoObj;
        public bool PreventScreenDestruction;

        public object InitInfoObj
        {
            get { return m_InitInfoObj; }
        }
        
        [Header("Window")]
        [SerializeField]
        private RectTransform m_WindowTransform;
        [SerializeField] 
        private LayoutElement m_WindowLayoutElement;

        protected virtual void Awake()
        {
            if (BackButton == null)
                return;

            // The lambda discards the bool result, so a click always runs the virtual override
            // whatever it reports.
            BackButton.onClick.AddListener(() => { OnBackButtonClick(); });
        }

        protected virtual void OnDestroy()
        {
            if (BackButton == null)
                return;
            
            BackButton.onClick.RemoveListener(() => { OnBackButtonClick(); });
        }

        #region Init

        public virtual void InitInfo(object aInitInfo = null)
        {
            m_InitInfoObj = aInitInfo;
        }

        #endregion

        #region Buttons Callback

        public virtual void HideScreen()
        {
            TorsaNix.Utils.AsmoLogger.Info("BaseScreen", $"{GetType()} has hidden");
            MonoSingleton<ScreenManager>.Instance.HideScreen(this);
        }

        public virtual bool OnBackButtonClick()
        {
            // With a transition, the manager gets both the screen to return to (the last one shown
            // on its stack) and this screen so it can move between them; without one, the previous
            // screen is shown first and this one is hidden afterwards.
            if (BackTransition != EScreenTransition.None)
            {
                MonoSingleton<ScreenManager>.Instance.ChangeScreen(MonoSingleton<ScreenManager>.Instance.GetLastShowedScreenFromStack(), this, BackTransition);
            }
            else
            {
                MonoSingleton<ScreenManager>.Instance.ShowLastScreen();
                MonoSingleton<ScreenManager>.Instance.HideScreen(this);
            }
            // Always reports the back press as handled; GenericPopup overrides this and can return
            // false.
            return true;
        }

        public virtual void OnFocus()
        {
            // With no children there is nothing to select, so focus is left unchanged.
            if (transform.childCount <= 0)
                return;
            
            // Default behavior to select the first button in the first child children
            Transform t = transform.GetChild(0);
            Button btn = t.GetComponent<Button>();
            if (btn == null)
            {
                // Falls back to searching the first child's descendants, so the first Button found
                // in hierarchy order receives focus.
                btn = t.GetComponentInChildren<Button>();
            }

            if (btn != null)
            {
                btn.Select();
            }
        }
        
        #endregion

        #region Layout
        public float Width
        {
            get
            {
                // Width is the LayoutElement's preferred width, so a layout group decides the
                // final size; with no element assigned, the getter returns 0 and the setter is
                // ignored.
                if (m_WindowLayoutElement == null)
                    return 0;
                return m_WindowLayoutElement.preferredWidth;
            }
            set
            {
                if (m_WindowLayoutElement != null)
                {
                    m_WindowLayoutElement.preferredWidth = value;
                }
            }
        }
        public float Height
        {
            get
            {
                if (m_WindowTransform == null)
                    return 0;
                // Height is the RectTransform's sizeDelta.y, which equals the real height only
                // when the vertical anchors coincide; with stretched anchors it is the amount
                // added to the anchor span.
                return m_WindowTransform.sizeDelta.y;
            }
            set
            {
                if (m_WindowTransform != null)
                {
                    // sizeDelta is a struct, so it is edited as a copy and written back; setting
                    // Height to 300 keeps x and sets y to 300.
                    Vector2 vSizeDelta = m_WindowTransform.sizeDelta;
                    vSizeDelta.y = value;
                    m_WindowTransform.sizeDelta = vSizeDelta;
                }
            }
        }
        #endregion

    }
}
