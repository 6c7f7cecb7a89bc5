// Stand-in for I2 Localization's Localize component (I2.Loc.Localize): holds a term and, when enabled,
// when its term changes and when the language changes, puts the term's translation into the text of
// its object (TextMeshPro or UI Text). Listeners of LocalizeEvent may rewrite MainTranslation first.
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        /// <summary>The translation being applied, while LocalizeEvent runs.</summary>
        public static string MainTranslation;

        public string mTerm = string.Empty;
        public UnityEvent LocalizeEvent = new UnityEvent();

        public string Term
        {
            get { return mTerm; }
            set { SetTerm(value); }
        }

        public void SetTerm(string primary)
        {
            mTerm = primary;
            OnLocalize();
        }

        private void OnEnable()
        {
            LocalizationManager.LocalizeTargets += OnLocalize;
            OnLocalize();
        }

        private void OnDisable() { LocalizationManager.LocalizeTargets -= OnLocalize; }

        public void OnLocalize()
        {
            if (string.IsNullOrEmpty(mTerm)) return;
            MainTranslation = LocalizationManager.GetTranslation(mTerm);
            LocalizeEvent.Invoke();
            if (MainTranslation == null) return;
            TMP_Text tmpText = GetComponent<TMP_Text>();
            if (tmpText != null) tmpText.text = MainTranslation;
            UnityEngine.UI.Text uiText = GetComponent<UnityEngine.UI.Text>();
            if (uiText != null) uiText.text = MainTranslation;
        }
    }
}
