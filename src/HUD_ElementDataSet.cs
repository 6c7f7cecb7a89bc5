/*
 * Asset referencing the prefabs the HUD is built from: global parameters, top action buttons, the
 * player tabs prefab and the prefab for one player tab, the player tray, the check game state
 * toggle and the player log description. Each prefab is a private serialized field exposed through
 * a read-only property. Other code can therefore read the references but cannot reassign them at
 * runtime.
 */
using UnityEngine;

public class HUD_ElementDataSet : ScriptableObject
{
    [Header("Global Parameters")]
    [SerializeField]
    private HUD_GlobalParameters m_GlobalParametersPrefab;

    [Header("Top Action Buttons")]
    [SerializeField]
    private HUD_TopActionButtons m_TopActionButtonsPrefab;

    [Header("Player Tabs")]
    [SerializeField]
    private HUD_PlayerTabs m_PlayerTabsPrefab;

    [SerializeField]
    private HUD_PlayerTab m_PlayerTabPrefab;

    [Header("Player Tray")]
    [SerializeField]
    private HUD_PlayerTray m_PlayerTrayPrefab;

    [Header("Check Game State Button")]
    [SerializeField]
    private HUD_CheckGameStateToggle m_CheckGameStateTogglePrefab;

    [Header("Player Log")]
    [SerializeField]
    private HUD_PlayerLogDescription m_PlayerLogDesriptionPrefab;

    public HUD_GlobalParameters GlobalParametersPrefab { get { return m_GlobalParametersPrefab; } }

    public HUD_TopActionButtons TopActionButtonsPrefab { get { return m_TopActionButtonsPrefab; } }

    public HUD_PlayerTabs PlayerTabsPrefab { get { return m_PlayerTabsPrefab; } }

    public HUD_PlayerTab PlayerTabPrefab { get { return m_PlayerTabPrefab; } }

    public HUD_PlayerTray PlayerTrayPrefab { get { return m_PlayerTrayPrefab; } }

    public HUD_CheckGameStateToggle CheckGameStateTogglePrefab { get { return m_CheckGameStateTogglePrefab; } }
    
    public HUD_PlayerLogDescription PlayerLogDescriptionPrefab { get { return m_PlayerLogDesriptionPrefab; } }
}
