using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor.ScreenModule
{
    /// <summary>
    /// Screen showing one tab's content at a time, with optional scroll views for headers and
    /// content.
    /// </summary>
    public class MultiTabScreen : BaseScreen
    {

        [Header("MultiTab")]
        [SerializeField] 
        private SelectableTab[] m_AvailableTabs;
        [SerializeField] 
        private ScrollRect m_ScrollViewButton;
        [SerializeField] 
        private ScrollRect m_ScrollViewContent;

        public SelectableTab CurrentTab
        {
            get
            {
                // An index of -1 means no tab is selected yet.
                if (m_CurrentTabIndex < 0 || m_CurrentTabIndex >= m_AvailableTabs.Length)
                    return null;
                return m_AvailableTabs[m_CurrentTabIndex];
            }
        }

        public override void InitInfo(object aInitInfo = null)
        {
            base.InitInfo(aInitInfo);

            // Select the tab index if provided with a valid index
            if(aInitInfo is int)
            {
                OnTabButtonClick((int)aInitInfo);
            }
            // Select the first tab when no index is provided
            else
            {
                OnTabButtonClick(0);
            }
        }

        #region Tab Management

        private int m_CurrentTabIndex = -1;

        /// <summary>
        /// All contents start hidden so only the selected tab is visible afterward.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            foreach (SelectableTab cTab in m_AvailableTabs)
            {
                cTab.Content.SetActive(false);
            }
            
            OnTabButtonClick(0);
        }

        /// <summary>
        /// The previous tab is reset before the range check, so an invalid index leaves no tab
        /// shown.
        /// </summary>
        public void OnTabButtonClick(int aTabIndex)
        {
            // Hide and reset previous tab
            if (CurrentTab != null)
            {
                CurrentTab.TabHeader.interactable = true;
                CurrentTab.Content.SetActive(false);
            }

            // Check if the wanted tab is in range
            if(aTabIndex < 0 || aTabIndex >= m_AvailableTabs.Length)
            {
                Debug.LogErrorFormat("Trying to display an out of range tab ! Index = {0}, TabCount = {1}", aTabIndex, m_AvailableTabs.Length);
                return;
            }

            // Show new tab
            m_CurrentTabIndex = aTabIndex;
            // The selected header is made non-interactable to mark it as current.
            CurrentTab.TabHeader.interactable = false;
            CurrentTab.Content.SetActive(true);
            if (m_ScrollViewButton)
            {
                ScrollButtonIntoView();
            }

            if (m_ScrollViewContent)
            {
                ScrollContentToTheTop();
            }
        }

        private void ScrollButtonIntoView()
        {
            // We need the last layout to be calculated before scrolling to the selected button, so we force the canvases to rebuild before we scroll
            Canvas.ForceUpdateCanvases();
            
            // Get the height of the viewport
            float fScrollViewHeight = m_ScrollViewButton.transform.transform.GetComponent<RectTransform>().rect.height;
            // Get the position of button and subtract the anchored position of the content
            Vector2 vScrollTargetPosition = m_ScrollViewButton.transform.InverseTransformPoint(m_ScrollViewButton.content.position) - m_ScrollViewButton.transform.InverseTransformPoint(CurrentTab.TabHeader.transform.position);
            
            // If we can't see the button, we scroll to it
            if (vScrollTargetPosition.y - m_ScrollViewButton.content.anchoredPosition.y > fScrollViewHeight)
            {
                m_ScrollViewButton.content.anchoredPosition = vScrollTargetPosition;
            }
        }

        private void ScrollContentToTheTop()
        {
            Canvas.ForceUpdateCanvases();
            
            // Normalized y of 1 is the top of the scroll content.
            m_ScrollViewContent.normalizedPosition = new Vector2(0, 1);
        }

        #endregion
    }
}
