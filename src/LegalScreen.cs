/*
 * Shows the privacy policy and terms texts as a sliding window of four localized paragraphs each,
 * so only part of each long text is in its mesh at a time. Each tab's state sits in a TabScreen;
 * UpdateText rebuilds its text from currentKeyId and records line counts, from which it derives
 * two scrollbar thresholds. When the scrollbar passes a threshold in the direction of travel, the
 * window shifts by one paragraph and is rebuilt, and the scrollbar value read a frame later
 * becomes the new reference for direction.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TorsaNix.Utils;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;

public class LegalScreen : BaseScreen
{
    [SerializeField]
    private TextMeshProUGUI PrivacyPolicyText = null;
    [SerializeField]
    private TextMeshProUGUI TermsText = null;
    [SerializeField]
    private Scrollbar PrivacyPolicyScrollbar = null;
    [SerializeField]
    private Scrollbar TermsScrollbar = null;


    const int PP_SCREEN = 0;
    const int TOS_SCREEN = 1;



    // Privacy Policy
    const int MAX_PP = 12;

    // Terms of Services
    const int MAX_TOS = 15;

    /// <summary>
    /// Paragraphs per window; UpdateText reads linesCount[3] as the last one, so it relies on this
    /// being 4.
    /// </summary>
    const int PAGE_LOADED_COUNT = 4;

    TabScreen[] tabScreens;

	void Start ()
    {
        tabScreens = new TabScreen[]
        {
            new TabScreen(MAX_PP, "Legal/PP_", PrivacyPolicyText, PrivacyPolicyScrollbar),
            new TabScreen(MAX_TOS, "Legal/TOS_", TermsText, TermsScrollbar)
        };

        UpdateText(PP_SCREEN);
        UpdateText(TOS_SCREEN);
    }

    private void UpdateText(int TabScreenId)
    {
        tabScreens[TabScreenId].totalLines = 0f;
        tabScreens[TabScreenId].linesCount.Clear();
        tabScreens[TabScreenId].textMesh.text = string.Empty;

        for (int i = tabScreens[TabScreenId].currentKeyId; i < tabScreens[TabScreenId].currentKeyId + PAGE_LOADED_COUNT; ++i)
        {
            // Keys are the prefix plus a two-digit number, e.g. "Legal/TOS_03" for i = 3, and each
            // paragraph gets two trailing newlines.
            string content = LocalizationInterface.GetLocalizedText(tabScreens[TabScreenId].keyPrefixe + i.ToString("D2")) + "\n\n";
            // Counts lines as newline-separated pieces, so a one-line paragraph plus its two
            // newlines counts as 3.
            int nbLines = content.Split('\n').Length;
            tabScreens[TabScreenId].linesCount.Add(nbLines);
            tabScreens[TabScreenId].totalLines += nbLines;
            tabScreens[TabScreenId].textMesh.text += content;
        }
        // Thresholds as fractions of the window: with line counts 3, 5, 4 and 8 (total 20),
        // tochangeBefore is 1 − 3/20 = 0.85 and tochangeAfter is 8/20 = 0.4.
        tabScreens[TabScreenId].tochangeBefore = 1f - (tabScreens[TabScreenId].linesCount[0] / tabScreens[TabScreenId].totalLines);
        tabScreens[TabScreenId].tochangeAfter = tabScreens[TabScreenId].linesCount[3] / tabScreens[TabScreenId].totalLines;
    }

    public void OnTermsScrollbarValueChanged()
    {
        StartCoroutine(OnScrollbarValueChanged(TOS_SCREEN));
    }

    public void OnPrivacyPolicyScrollbarValueChanged()
    {
        StartCoroutine(OnScrollbarValueChanged(PP_SCREEN));
    }

    private IEnumerator OnScrollbarValueChanged(int TabScreenId)
    {
        float currentValue = tabScreens[TabScreenId].scrollbar.value;
        bool updateText = false;

        // A falling value past tochangeAfter shifts forward one key while the window end stays
        // within max; with max 12 the last window starts at key 9 and covers 9 to 12.
        if (tabScreens[TabScreenId].currentKeyId + PAGE_LOADED_COUNT <= tabScreens[TabScreenId].max &&
            currentValue < tabScreens[TabScreenId].lastvalue && currentValue <= tabScreens[TabScreenId].tochangeAfter)
        {
            ++tabScreens[TabScreenId].currentKeyId;
            updateText = true;

        }
        else if (tabScreens[TabScreenId].currentKeyId > 1 &&
            currentValue > tabScreens[TabScreenId].lastvalue && currentValue >= tabScreens[TabScreenId].tochangeBefore)
        {
            // A rising value past tochangeBefore shifts back one key, never below key 1.
            --tabScreens[TabScreenId].currentKeyId;
            updateText = true;
        }
        else
        {
            // Without a shift, lastvalue follows the current value.
            tabScreens[TabScreenId].lastvalue = currentValue;
        }

        if (updateText)
        {
            UpdateText(TabScreenId);
            // Waits one frame so the scrollbar reflects the rebuilt text before lastvalue is
            // taken; otherwise the next event would compare against a value from the old layout.
            yield return null;
            tabScreens[TabScreenId].lastvalue = tabScreens[TabScreenId].scrollbar.value;
        }
    }

    private class TabScreen
    {
        public List<int> linesCount;
        public int currentKeyId; //the current displayed id
        public float totalLines;
        public float lastvalue;
        public float tochangeBefore;
        public float tochangeAfter;
        public int max;
        public string keyPrefixe;
        public TextMeshProUGUI textMesh;
        public Scrollbar scrollbar;

        public TabScreen(int max, string keyPrefixe, TextMeshProUGUI textMesh, Scrollbar scrollbar)
        {
            linesCount = new List<int>();
            // Keys start at 1, so the first window covers keys 01 to 04.
            currentKeyId = 1;
            this.max = max;
            this.keyPrefixe = keyPrefixe;
            this.textMesh = textMesh;
            this.scrollbar = scrollbar;
        }
    }
}
