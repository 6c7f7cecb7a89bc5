/*
 * A reflection-driven debug console. The input text is split on '.' into a type name and a member
 * prefix. Matching UnityEngine.Object subclasses, or the chosen type's declared fields and
 * methods, are listed as ConsoleElement suggestions, and the scene objects of that type are listed
 * as ConsoleInstanceElement toggles. Typing runs UpdateAll through OnTextChanged, while picking a
 * suggestion runs SetText, which rewrites the input and repeats that pass. Enter runs OnExecute,
 * which calls the chosen method or reads or writes the chosen field on every selected instance and
 * prints one line per instance; game time is frozen while the screen exists.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using System;
using System.Globalization;
using LorvaTor.ScreenModule;
using UnityEngine.UI;

namespace LorvaTor.Console
{
    public class ConsoleScreen : BaseScreen
    {
        /// <summary>
        /// Seconds an arrow key must be held before it starts repeating.
        /// </summary>
        private const float HOLD_ARROW_KEY_DURATION = 0.5f;
        /// <summary>
        /// Once repeating, one step each 0.05 s, so at most 20 steps a second, limited by frame
        /// rate.
        /// </summary>
        private const float ARROW_KEY_SCROLL_INTERVAL = 0.05f;

        public GameObject SuggestionPrefab;
        public Transform SuggestionParent;

        public GameObject InstancePrefab;
        public Transform InstanceParent;

        public InputField InputField;

        public ScrollRect ScrollRect;

        public Text OutputText;
        public Text WholeFunctionText;
        public Image BtnInstanceColor;

        /// <summary>
        /// Objects toggled on in the instance list; OnExecute acts on each one, and
        /// UpdateInstanceList empties this list whenever it rebuilds.
        /// </summary>
        readonly List<UnityEngine.Object> m_SelectedInstance = new List<UnityEngine.Object>();
        /// <summary>
        /// Suggestion rows in display order; m_HighlightedElemIndex indexes into this list.
        /// </summary>
        readonly List<ConsoleElement> m_TypeMethodList = new List<ConsoleElement>();        
        
        /// <summary>
        /// Current selection: a type and at most one of a method or a field, set by SetText;
        /// UpdateAll sets only the type.
        /// </summary>
        Type m_CurrentType;
        MethodInfo m_CurrentMethod;
        FieldInfo m_CurrentField;

        /// <summary>
        /// -1 until something is highlighted; after that it is kept clamped inside the suggestion
        /// list.
        /// </summary>
        int m_HighlightedElemIndex = -1;

        float m_KeyUpArrowDownTime;
        float m_KeyDownArrowDownTime;
        float m_KeyUpArrowLastScrollTime;
        float m_KeyDownArrowLastScrollTime;

        /// <summary>
        /// When true, type suggestions skip types that have no live object in the scene.
        /// </summary>
        bool m_InstanceOnly = false;

		/// <summary>
		/// When false, UpdateSelectedSuggestion highlights the row that matches the current
		/// selection instead of falling back to the first row.
		/// </summary>
		bool m_SelectFirst = true;

		/// <summary>
		/// Cleared while SetText writes InputField.text, so an update fired by that write returns
		/// early; SetText then runs the update itself.
		/// </summary>
		bool m_CanTextChangeUpdate = true;

        private void Start()
        {
            UpdateTypeSuggestion(string.Empty);
            // Pauses scaled time; key repeat still works because it measures Time.unscaledTime.
            Time.timeScale = 0.0f;
        }

        private void OnDestroy()
        {
            // Restores normal game speed when the console closes.
            Time.timeScale = 1.0f;
            base.OnDestroy();
        }

        private void Update()
        {
            if (m_InstanceOnly == true)
                BtnInstanceColor.color = Color.green;
            else
                BtnInstanceColor.color = Color.red;

            // Tab accepts the highlighted suggestion as if it were clicked, then returns focus so
            // typing can continue.
            if (Input.GetKeyDown(KeyCode.Tab) && m_HighlightedElemIndex >= 0 && m_HighlightedElemIndex < m_TypeMethodList.Count)
            {
                m_TypeMethodList[m_HighlightedElemIndex].OnClick();
                SetInputFieldFocus();
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                IncrementHighlightedElementIndex(-1);
                m_KeyUpArrowDownTime = Time.unscaledTime;
                // Puts the caret back at the end of the input after the arrow press.
                InputField.MoveTextEnd(false);
            }
            // Repeat only after 0.5 s of holding, then at most once per 0.05 s since the previous
            // repeat; unscaled time keeps this running while timeScale is 0.
            if (Input.GetKey(KeyCode.UpArrow) && Time.unscaledTime - m_KeyUpArrowDownTime > HOLD_ARROW_KEY_DURATION && Time.unscaledTime - m_KeyUpArrowLastScrollTime > ConsoleScreen.ARROW_KEY_SCROLL_INTERVAL)
            {
                m_KeyUpArrowLastScrollTime = Time.unscaledTime;
                IncrementHighlightedElementIndex(-1);
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                IncrementHighlightedElementIndex(1);
                m_KeyDownArrowDownTime = Time.unscaledTime;
                InputField.MoveTextEnd(false);
            }
            if (Input.GetKey(KeyCode.DownArrow) && Time.unscaledTime - m_KeyDownArrowDownTime > HOLD_ARROW_KEY_DURATION && Time.unscaledTime - m_KeyDownArrowLastScrollTime > ConsoleScreen.ARROW_KEY_SCROLL_INTERVAL)
            {
                m_KeyDownArrowLastScrollTime = Time.unscaledTime;
                IncrementHighlightedElementIndex(1);
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnExecute();
                SetInputFieldFocus();
            }

            // Rebuilt each frame from the selection, e.g. type name "Player" and a method shows as
            // "Player." followed by the method's signature string.
            WholeFunctionText.text = string.Empty;
            if (m_CurrentType != null)
                WholeFunctionText.text = m_CurrentType.Name;
            if (m_CurrentMethod != null)
                WholeFunctionText.text += "." + m_CurrentMethod.ToString();
            if(m_CurrentField != null)
                WholeFunctionText.text += "." + m_CurrentField.Name;
        }

        void SetInputFieldFocus()
        {
            InputField.ActivateInputField();
            InputField.Select();
            InputField.MoveTextEnd(false);
        }

        public void SetInstanceOnly()
        {
            // Forces a full rebuild so both the suggestions and the instance list reflect the new
            // filter.
            m_InstanceOnly = !m_InstanceOnly;
            UpdateAll(true);
        }

        /// <summary>
        /// With both member arguments null, only the type changes and any previously selected
        /// method or field is kept.
        /// </summary>
        public void SetText(Type aType, MethodInfo aMethod, FieldInfo aFieldInfo, bool aUpdateInputField)
        {
            m_CurrentType = aType;
            // Type.ToString gives the namespace-qualified name, the same form UpdateAll resolves,
            // e.g. a type row yields "Ns.Foo." and lists all of its members.
            string instructionString = aType + ".";
            WholeFunctionText.text = string.Empty;
            if (aMethod != null)
            {
                m_CurrentField = null;
                m_CurrentMethod = aMethod;
                instructionString += aMethod.Name;
            }
            else if (aFieldInfo != null)
            {
                m_CurrentMethod = null;
                m_CurrentField = aFieldInfo;
                instructionString += aFieldInfo.Name;
            }
            if (aUpdateInputField)
            {
				m_CanTextChangeUpdate = false;
                InputField.text = instructionString;
				m_CanTextChangeUpdate = true;
				// Makes the rebuilt suggestion list highlight the row just chosen rather than row
				// 0; restored right after.
				m_SelectFirst = false;
                OnTextChanged();
				m_SelectFirst = true;
            }
            // Runs even when the input is not rewritten, so each automatic pick also rebuilds the
            // instance list and resets the selection to its first object.
            UpdateInstanceList();
        }

        public void AddInstance(UnityEngine.Object aInstance)
        {
            // Duplicates are not checked; Remove drops one occurrence.
            m_SelectedInstance.Add(aInstance);
        }

        public void RemoveInstance(UnityEngine.Object aInstance)
        {
            m_SelectedInstance.Remove(aInstance);
        }

        public void OnTextChanged()
        {
            UpdateAll(false);
        }

        /// <summary>
        /// Example: "LorvaTor.Console.ConsoleTest.SetT" splits into four segments. The prefixes
        /// "LorvaTor" and "LorvaTor.Console" fail and the three-segment prefix resolves, so typeEnd
        /// is 2 and "SetT" filters the members.
        /// </summary>
        public void UpdateAll(bool aForceUpdate)
        {
            if (m_CanTextChangeUpdate == false)
                return;
            OutputText.text = string.Empty;
            string[] splittedString = InputField.text.Split('.');
            int typeEnd = 0;
            // Stops at the last segment, so if nothing resolves the whole text becomes typeName
            // and serves only as a type filter.
            while (typeEnd < splittedString.Length - 1 && Type.GetType(string.Join(".", splittedString, 0, typeEnd + 1)) == null)
                typeEnd++;
            string typeName = string.Join(".", splittedString, 0, typeEnd + 1);
            // Type suggestions are built first and are replaced by member suggestions below when a
            // type and a member segment both exist.
            UpdateTypeSuggestion(typeName);
            // Read after UpdateTypeSuggestion, which may already have set m_CurrentType to the
            // first suggested type through SetParentInfo.
            Type tempType = m_CurrentType;
            // Type.GetType resolves the full name, with its namespace: the shortest '.'-separated
            // prefix that resolves is the type, and the next segment is the member.
            m_CurrentType = Type.GetType(typeName);
            bool tempTypeChanged = tempType != m_CurrentType;
            if (tempTypeChanged || aForceUpdate)
                ClearList(InstanceParent);
            // "Ns.Foo" with no trailing '.' has no member segment, so the type list stays;
            // "Ns.Foo." gives an empty member prefix that matches every member.
            if (m_CurrentType == null || splittedString.Length <= typeEnd + 1)
                return;
            if (tempTypeChanged || aForceUpdate)
                UpdateInstanceList();
            UpdateMethodSuggestion(splittedString[typeEnd + 1]);
        }

        public void OnExecute()
        {
            // Any exception ends the loop over instances and replaces the output gathered so far
            // with the exception text.
            try
            {
                if (m_CurrentMethod != null)
                {
                    // we only need to get the signature of method in case there are parameters
                    string[] splittedString = InputField.text.Split('(', ')', ','); // char to remove
                    // Splitting "Ns.Foo.SetFontSize(12)" gives "Ns.Foo.SetFontSize", "12" and an
                    // empty string, so arguments start at index 1 in declaration order.
                    ParameterInfo[] parameters = m_CurrentMethod.GetParameters();
                    List<object> parameterList = new List<object>();
                    int numParams = 1;
                    foreach (var param in parameters)
                    {
                        // Too few arguments in the text throws here; a value that cannot be
                        // converted to the parameter type also throws.
                        parameterList.Add(Convert.ChangeType(splittedString[numParams], param.ParameterType));
                        numParams++;
                    }

                    for (int i = 0; i < m_SelectedInstance.Count; i++)
                    {
                        object finalResult = m_CurrentType.InvokeMember(m_CurrentMethod.Name, BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, m_SelectedInstance[i], parameterList.ToArray());
                        if (finalResult != null)
                            OutputText.text += m_SelectedInstance[i].name + " : " + finalResult + "\n";
                        else
                            OutputText.text += m_SelectedInstance[i].name + " : Execution Successfull\n";
                    }
                }
                else if (m_CurrentField != null)
                {
                    // "Ns.Foo.text" prints the field; "Ns.Foo.text=Hi" sets it to the text between
                    // the first and second '=', taken as-is, spaces included.
                    string[] splittedString = InputField.text.Split('='); // char to remove

                    for (int i = 0; i < m_SelectedInstance.Count; i++)
                    {
                        if (splittedString.Length <= 1)
                            OutputText.text += m_SelectedInstance[i].name + " : " + m_CurrentField.GetValue(m_SelectedInstance[i]) + "\n";
                        else
                        {
                            m_CurrentField.SetValue(m_SelectedInstance[i], Convert.ChangeType(splittedString[1], m_CurrentField.FieldType), BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, CultureInfo.CurrentCulture);
                            OutputText.text += m_SelectedInstance[i].name + " : Execution Successfull\n";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OutputText.text = ex.ToString();
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the full type name over the executing assembly; an
        /// empty filter lists every UnityEngine.Object subclass found there.
        /// </summary>
        void UpdateTypeSuggestion(string aType)
        {
            m_TypeMethodList.Clear();
            ClearList(SuggestionParent);
            foreach (var type in Assembly.GetExecutingAssembly().GetTypes())
            {
                if (type.ToString().ToLower().Contains(aType.ToLower()) && type.IsSubclassOf(typeof(UnityEngine.Object)))
                {
                    // This runs a scene-wide object search for each matching type.
                    if(m_InstanceOnly == true && FindObjectsOfType(type).Length <= 0)
                    {
                        continue;
                    }
                    GameObject go = Instantiate(SuggestionPrefab);
                    GameObjectUtil.SetParentToLocalZero(go.transform, SuggestionParent);
                    ConsoleElement elem = go.GetComponent<ConsoleElement>();
                    elem.SetInfo(this, type, null, null);
                    m_TypeMethodList.Add(elem);
                }
            }
            // The unnumbered line after this resets the panel to its top position, cancelling any
            // scroll set while highlighting.
            UpdateSelectedSuggestion();
            ((RectTransform)SuggestionParent.transform).anchoredPosition3D = new Vector3(0.0f, -75f, 0.0f);
        }

        /// <summary>
        /// Lists every loaded object of the current type and preselects only the first through
        /// SetInfo.
        /// </summary>
        void UpdateInstanceList()
        {
            ClearList(InstanceParent);
            m_SelectedInstance.Clear();
            UnityEngine.Object[] objects = FindObjectsOfType(m_CurrentType);
            for (int i = 0; i < objects.Length; ++i)
            {
                GameObject go = Instantiate(InstancePrefab);
                GameObjectUtil.SetParentToLocalZero(go.transform, InstanceParent);
                go.GetComponent<ConsoleInstanceElement>().SetInfo(this, objects[i], i == 0);
            }
        }

        /// <summary>
        /// Fields are listed before methods. DeclaredOnly leaves out inherited members. The filter
        /// matches the member's ToString signature, so type and parameter names can match as well
        /// as the member name.
        /// </summary>
        void UpdateMethodSuggestion(string aString)
        {
            m_TypeMethodList.Clear();
            ClearList(SuggestionParent);
            FieldInfo[] myFieldInfo = m_CurrentType.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            for (int i = 0; i < myFieldInfo.Length; ++i)
            {
                if (myFieldInfo[i].ToString().ToLower().Contains(aString.ToLower()))
                {
                    GameObject go = Instantiate(SuggestionPrefab);
                    GameObjectUtil.SetParentToLocalZero(go.transform, SuggestionParent);
                    ConsoleElement elem = go.GetComponent<ConsoleElement>();
                    elem.SetInfo(this, m_CurrentType, null, myFieldInfo[i]);
                    m_TypeMethodList.Add(elem);
                }
            }

            MethodInfo[] myMethod = m_CurrentType.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            for (int i = 0; i < myMethod.Length; ++i)
            {
                if (myMethod[i].ToString().ToLower().Contains(aString.ToLower()))
                {
                    GameObject go = Instantiate(SuggestionPrefab);
                    GameObjectUtil.SetParentToLocalZero(go.transform, SuggestionParent);
                    ConsoleElement elem = go.GetComponent<ConsoleElement>();
                    elem.SetInfo(this, m_CurrentType, myMethod[i], null);
                    m_TypeMethodList.Add(elem);
                }
            }
            UpdateSelectedSuggestion();
            ((RectTransform)SuggestionParent.transform).anchoredPosition3D = new Vector3(0.0f, -75f, 0.0f);
        }

        /// <summary>
        /// With nothing matching, or when m_SelectFirst is true, row 0 is adopted as the selection
        /// through SetParentInfo(false); an empty list leaves the previous selection untouched.
        /// </summary>
        void UpdateSelectedSuggestion()
        {
            bool foundContainer = false;
            if (m_SelectFirst == false)
            {
                for (int i = 0; i < m_TypeMethodList.Count; ++i)
                {
                    if (m_TypeMethodList[i].HasTypeMethodField(m_CurrentType, m_CurrentMethod, m_CurrentField))
                    {
                        foundContainer = true;
                        // The rows were just recreated, so there is no old row to recolour.
                        SetHighlightedElementIndex(i, false);
                        break;
                    }
                }
            }
            if (foundContainer == false && m_TypeMethodList.Count > 0)
            {
                m_TypeMethodList[0].SetParentInfo(false);
                SetHighlightedElementIndex(0, false);
            }
        }

        void ClearList(Transform aParent)
        {
            // Goes backwards because DestroyImmediate removes the child at once, which would shift
            // later indices.
            for (int i = aParent.transform.childCount - 1; i >= 0; --i)
            {
                DestroyImmediate(aParent.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Clamping stops arrow keys at the ends. Each index past 6 shifts the panel up 83 units,
        /// so index 9 puts it at -75 + 83 × 3 = 174.
        /// </summary>
        void SetHighlightedElementIndex(int aIndex, bool aDeselectPrevious)
        {
            //Set previous suggestion text color back to black
            if (m_HighlightedElemIndex != -1 && m_HighlightedElemIndex < m_TypeMethodList.Count && aDeselectPrevious)
                m_TypeMethodList[m_HighlightedElemIndex].SetTextColorDeselected();
            // On an empty list the index is left unchanged.
            if (m_TypeMethodList.Count == 0)
                return;
            //Change to the next suggestion
            m_HighlightedElemIndex = Mathf.Clamp(aIndex, 0, m_TypeMethodList.Count - 1);
            m_TypeMethodList[m_HighlightedElemIndex].SetTextColorSelected();
            ((RectTransform)SuggestionParent.transform).anchoredPosition3D = new Vector3(0.0f, -75f, 0.0f) + new Vector3(0f, 83f, 0f) * Mathf.Max(0, aIndex - 6);
        }

        /// <summary>
        /// From -1, either direction clamps to row 0.
        /// </summary>
        void IncrementHighlightedElementIndex(int aIncrement)
        {
            SetHighlightedElementIndex(m_HighlightedElemIndex + aIncrement, true);
        }
    }
}
