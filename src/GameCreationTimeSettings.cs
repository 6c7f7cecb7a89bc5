/*
 * Lets the player step through the allowed game time limits. m_CurrentTime is an index into
 * AllowedTimes. Each entry's first item is the number shown, and its second is the duration
 * compared against the one-day and one-hour thresholds to pick the unit suffix. The buttons write
 * the new index straight into GameTime and notify the owner.
 */
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameCreationTimeSettings : GameCreationSetting
{
    #region Inspector

    [Header("Time")] [SerializeField] private TextMeshProUGUI TxtTime;
    [SerializeField] private Button BtnTimePrev;
    [SerializeField] private Button BtnTimeNext;

    [SerializeField] private int m_DefaultTime = 3;

    #endregion

    private int m_CurrentTime;

    protected override void Awake()
    {
        base.Awake();
        
        BtnTimePrev.onClick.AddListener(OnReduceTime);
        BtnTimeNext.onClick.AddListener(OnIncreaseTime);

        GetAndCheckCurrentTime();
        SaveTime();
    }

    protected override void UpdateUI()
    {
        base.UpdateUI();

        BtnTimePrev.gameObject.SetActive(IsEditMode);
        BtnTimeNext.gameObject.SetActive(IsEditMode);

        GetAndCheckCurrentTime();

        // The suffix follows the duration: at or above TIME_ONE_DAY it is the days abbreviation,
        // at or above TIME_ONE_HOUR the hours one, and anything shorter gets minutes.
        string toPrintValueType
            = OnlineGameParameters.AllowedTimes[m_CurrentTime].Item2 >= OnlineGameParameters.TIME_ONE_DAY ? LocalizationInterface.GetLocalizedText("Menus/DaysAbbreviation") :
            OnlineGameParameters.AllowedTimes[m_CurrentTime].Item2 >= OnlineGameParameters.TIME_ONE_HOUR ? LocalizationInterface.GetLocalizedText("Menus/HoursAbbreviation") : LocalizationInterface.GetLocalizedText("Menus/MinutesAbbreviation");

        TxtTime.text = OnlineGameParameters.AllowedTimes[m_CurrentTime].Item1 + toPrintValueType;

        // Disabling the buttons at either end keeps increments and decrements inside the list;
        // with five entries, index 4 disables next and index 0 disables previous.
        BtnTimePrev.interactable = m_CurrentTime > 0;
        BtnTimeNext.interactable = m_CurrentTime < OnlineGameParameters.AllowedTimes.Count - 1;
    }

    public void GetAndCheckCurrentTime()
    {
        m_CurrentTime = _gameParameters.GameTime;

        // default value if incorrect time value in params
        if(m_CurrentTime >= OnlineGameParameters.AllowedTimes.Count || m_CurrentTime == -1)
        {
            m_CurrentTime = m_DefaultTime;
        }
    }

    private void SaveTime()
    {
        _gameParameters.GameTime = m_CurrentTime;
        OnSettingChanged();
    }

    public void OnReduceTime()
    {
        if (!IsEditMode)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_SELECT_CARD");
        m_CurrentTime--;
        SaveTime();
    }

    public void OnIncreaseTime()
    {
        if (!IsEditMode)
        {
            return;
        }

        AudioInterface.PlaySound("SFX_SELECT_CARD");
        m_CurrentTime++;
        SaveTime();
    }
}
