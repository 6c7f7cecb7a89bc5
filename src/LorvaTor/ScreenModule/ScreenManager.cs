using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.ScreenModule
{
    /// <summary>
    /// Maps a screen enum value to the prefab shown for it and the layer it is shown in.
    /// </summary>
    [Serializable]
    public class ScreenElement
    {
        public EScreen ScreenType;
        public BaseScreen ScreenPrefab;
        public EScreenLayer Layer = EScreenLayer.Main;
    }

    /// <summary>
    /// Shows and hides the screens by enum: a screen is created from its prefab on first show and
    /// destroyed on hide unless it prevents it. Hidden screens can be put on a history stack, from
    /// which the last one is shown again with the data it had.
    /// </summary>
    public class ScreenManager : MonoSingleton<ScreenManager>
    {
        #region Inspector setup

        public List<ScreenElement> ScreenList = new List<ScreenElement>();

        /// <summary>
        /// One parent per layer, indexed by EScreenLayer; screens of a layer without one go under
        /// this object.
        /// </summary>
        [SerializeField]
        private Transform[] m_LayerParents = new Transform[0];

        #endregion

        /// <summary>
        /// Raised after a screen is shown, with the navigation action it was shown with.
        /// </summary>
        public event Action<EScreen, string> OnScreenShown;

        /// <summary>
        /// Raised after a screen is hidden.
        /// </summary>
        public event Action<EScreen> OnScreenHidden;

        private Dictionary<EScreen, BaseScreen> m_Screens = new Dictionary<EScreen, BaseScreen>();

        /// <summary>
        /// Shown screens, oldest first.
        /// </summary>
        private List<BaseScreen> m_ActiveScreens = new List<BaseScreen>();

        private Stack<ScreenHistoryData> m_History = new Stack<ScreenHistoryData>();

        #region Show

        /// <summary>
        /// One piece of data reaches the screen's InitInfo as is, several as an object array, none
        /// as null. Returns the screen, or null when no prefab is set for it.
        /// </summary>
        public BaseScreen ShowScreen(EScreen aScreen, string aNavAction = "", params object[] data)
        {
            object initInfo = null;
            if (data != null && data.Length == 1)
            {
                initInfo = data[0];
            }
            else if (data != null && data.Length > 1)
            {
                initInfo = data;
            }
            return Show(aScreen, aNavAction, initInfo);
        }

        private BaseScreen Show(EScreen aScreen, string aNavAction, object aInitInfo)
        {
            BaseScreen screen = GetOrCreateScreen(aScreen);
            if (screen == null)
            {
                Debug.LogError("Screen " + aScreen + " has no prefab.");
                return null;
            }

            screen.gameObject.SetActive(true);
            screen.transform.SetAsLastSibling();
            m_ActiveScreens.Remove(screen);
            m_ActiveScreens.Add(screen);
            screen.InitInfo(aInitInfo);
            if (screen.AutoFocus)
            {
                screen.OnFocus();
            }

            OnScreenShown?.Invoke(aScreen, aNavAction);
            return screen;
        }

        /// <summary>
        /// Pops the last hidden screen from the history and shows it with its data; null when the
        /// history is empty.
        /// </summary>
        public BaseScreen ShowLastScreen()
        {
            if (m_History.Count == 0)
            {
                return null;
            }
            ScreenHistoryData last = m_History.Pop();
            return Show(last.Screen, "", last.InitInfo);
        }

        /// <summary>
        /// Hides aScreenToHide and shows aScreenToShow, after the transition screen has played the
        /// transition when one is given. Going to the last screen of the history restores it from
        /// there, with its data unless other data is forwarded.
        /// </summary>
        public void ChangeScreen(EScreen aScreenToShow, BaseScreen aScreenToHide, EScreenTransition transition = EScreenTransition.DefaultTransition,
            bool aAddToHistory = true, Action aOnTransitionDone = null, object dataToForward = null)
        {
            if (IsLastShowedScreenFromStack(aScreenToShow))
            {
                ScreenHistoryData last = m_History.Pop();
                dataToForward = dataToForward ?? last.InitInfo;
            }

            Action change = () =>
            {
                if (aScreenToHide != null)
                {
                    HideScreen(aScreenToHide, aAddToHistory);
                }
                Show(aScreenToShow, "", dataToForward);
                aOnTransitionDone?.Invoke();
            };

            TransitionScreen transitionScreen = transition == EScreenTransition.None ? null : Show(EScreen.TransitionScreen, "", null) as TransitionScreen;
            if (transitionScreen == null)
            {
                change();
                return;
            }
            transitionScreen.TriggerTransition(transition, EScreenTransitionType.Trigger, () =>
            {
                change();
                HideScreen(EScreen.TransitionScreen);
            });
        }

        public void ChangeScreen(EScreen aScreenToShow, EScreen aScreenToHide, EScreenTransition transition = EScreenTransition.DefaultTransition,
            bool aAddToHistory = true, Action aOnTransitionDone = null, object dataToForward = null)
        {
            ChangeScreen(aScreenToShow, GetScreen(aScreenToHide), transition, aAddToHistory, aOnTransitionDone, dataToForward);
        }

        #endregion

        #region Hide

        /// <summary>
        /// With aAddToHistory the screen and its data go on the history stack first. Hiding a
        /// screen that is not shown does nothing.
        /// </summary>
        public void HideScreen(EScreen aScreen, bool aAddToHistory = false, BaseScreen aScreenScript = null)
        {
            BaseScreen screen = aScreenScript != null ? aScreenScript : GetScreen(aScreen);
            if (screen == null || !m_ActiveScreens.Contains(screen))
            {
                return;
            }

            if (aAddToHistory)
            {
                m_History.Push(new ScreenHistoryData { Screen = aScreen, InitInfo = screen.InitInfoObj });
            }

            m_ActiveScreens.Remove(screen);
            screen.gameObject.SetActive(false);
            if (!screen.PreventScreenDestruction)
            {
                m_Screens.Remove(aScreen);
                Destroy(screen.gameObject);
            }

            OnScreenHidden?.Invoke(aScreen);
        }

        public void HideScreen(BaseScreen aScreen, bool aAddToHistory = false)
        {
            HideScreen(aScreen.ScreenEnumValue, aAddToHistory, aScreen);
        }

        public void HideScreenIfShowed(EScreen aScreen)
        {
            if (IsScreenShown(aScreen))
            {
                HideScreen(aScreen);
            }
        }

        /// <summary>
        /// Hides every shown screen but the ones listed and the debug layer's, without adding them
        /// to the history.
        /// </summary>
        public void HideAllScreens(List<EScreen> aScreensToKeep = null)
        {
            foreach (BaseScreen screen in m_ActiveScreens.ToArray())
            {
                if ((aScreensToKeep == null || !aScreensToKeep.Contains(screen.ScreenEnumValue)) && GetLayer(screen.ScreenEnumValue) != EScreenLayer.Debug)
                {
                    HideScreen(screen);
                }
            }
        }

        #endregion

        #region Queries

        public BaseScreen GetScreen(EScreen aScreen)
        {
            BaseScreen screen;
            m_Screens.TryGetValue(aScreen, out screen);
            return screen;
        }

        public bool IsScreenShown(EScreen aScreen)
        {
            BaseScreen screen = GetScreen(aScreen);
            return screen != null && m_ActiveScreens.Contains(screen);
        }

        /// <summary>
        /// The shown screens, oldest first.
        /// </summary>
        public List<BaseScreen> GetActiveScreens()
        {
            return new List<BaseScreen>(m_ActiveScreens);
        }

        public int GetScreensInLayerCount(EScreenLayer aLayer)
        {
            return m_ActiveScreens.FindAll(s => GetLayer(s.ScreenEnumValue) == aLayer).Count;
        }

        #endregion

        #region History

        /// <summary>
        /// The screen on top of the history, or EScreen.Count when the history is empty.
        /// </summary>
        public EScreen GetLastShowedScreenFromStack()
        {
            return m_History.Count == 0 ? EScreen.Count : m_History.Peek().Screen;
        }

        public bool IsLastShowedScreenFromStack(EScreen aScreen)
        {
            return m_History.Count != 0 && m_History.Peek().Screen == aScreen;
        }

        public bool HasScreenInHistory(EScreen aScreen)
        {
            foreach (ScreenHistoryData data in m_History)
            {
                if (data.Screen == aScreen)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops the history down to and including the last entry of aScreen; all of it when the
        /// screen is not in it.
        /// </summary>
        public void RewindHistoryTo(EScreen aScreen)
        {
            while (m_History.Count != 0 && m_History.Pop().Screen != aScreen)
            {
            }
        }

        #endregion

        #region Creation

        private ScreenElement GetScreenElement(EScreen aScreen)
        {
            return ScreenList.Find(s => s.ScreenType == aScreen);
        }

        private EScreenLayer GetLayer(EScreen aScreen)
        {
            ScreenElement element = GetScreenElement(aScreen);
            return element == null ? EScreenLayer.Main : element.Layer;
        }

        private BaseScreen GetOrCreateScreen(EScreen aScreen)
        {
            BaseScreen screen = GetScreen(aScreen);
            if (screen != null)
            {
                return screen;
            }

            ScreenElement element = GetScreenElement(aScreen);
            if (element == null || element.ScreenPrefab == null)
            {
                return null;
            }

            int layer = (int)element.Layer;
            Transform parent = layer < m_LayerParents.Length && m_LayerParents[layer] != null ? m_LayerParents[layer] : transform;
            screen = Instantiate(element.ScreenPrefab, parent);
            screen.ScreenEnumValue = aScreen;
            m_Screens[aScreen] = screen;
            return screen;
        }

        #endregion
    }
}
