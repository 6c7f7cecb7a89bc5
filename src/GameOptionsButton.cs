/*
 * A pointer-driven button that registers with a GameOptionScreen and reports its
 * EGameOptionButtonType to that screen when released. Registration is tried in Awake and again
 * every Update until a screen is found, either from the serialized reference or by a scene search.
 * The m_IsRegistered flag makes sure the button registers only once. Pointer down and up drive the
 * animator's "Pressed" bool, and the screen drives "IsSelected" through SelectButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GameOptionsButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public enum EGameOptionButtonType
    {
        None,
        HamburgerButton,
        LoggerButton,
        ChatButton
    }

    [Header("Parameters")]
    [SerializeField]
    private EGameOptionButtonType m_ButtonType;

    [Header("References")]        
    [SerializeField]
    private Animator m_ButtonAnimator;

    [SerializeField]
    private GameOptionScreen m_GameOptionsScreen;

    /// <summary>
    /// Becomes true once registration succeeds, after which Register does nothing, so the scene is
    /// not searched again.
    /// </summary>
    private bool m_IsRegistered;

    public EGameOptionButtonType ButtonType { get { return m_ButtonType; } }

    private void Awake()
    {
        Register();
    }

    private void Update()
    {
        // Handle cases where the registration needs to be done on the second update loop for some reason
        Register();
    }

    private void Register()
    {
        if (!m_IsRegistered)
        {
            // Find the game options screen if not provided
            if (m_GameOptionsScreen == null)
            {
                // This scene-wide search runs only while unregistered and without a serialized
                // reference, so it can repeat each frame until a screen exists.
                m_GameOptionsScreen = FindObjectOfType<GameOptionScreen>();
            }

            // Register button to the GameOptionsScreen
            if (m_GameOptionsScreen != null)
            {
                m_GameOptionsScreen.RegisterButton(this);
                m_IsRegistered = true;
            }
        }
    }

    public void SelectButton(bool aSelected)
    {
        m_ButtonAnimator.SetBool("IsSelected", aSelected);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_ButtonAnimator.SetBool("Pressed", true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_ButtonAnimator.SetBool("Pressed", false);
        // Selection is reported on release, not on press.
        m_GameOptionsScreen.OnButtonSelected(ButtonType);
    }
}
