/*
 * Cycles a TextMeshPro label through a list of strings on a fixed delay. It can also insert each
 * value into an input string, by replacing a marker or by format substitution. Start checks the
 * list and component and then begins the cycle; OnEnable restarts it and OnDisable stops it.
 * _isStarted records whether a cycle is running, and _textMesh stays null when Start's checks
 * fail, so the enable and disable handlers then do nothing.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using System.Collections;

[RequireComponent(typeof(TextMeshProUGUI))]
public class TextCycle : MonoBehaviour
{
    [Tooltip("List of strings to cycle in, at least two must be filled")]
    public List<string> Values;
    [Tooltip("Change delay in seconds")]
    public float ChangeDelay = 0.5f;
    [Tooltip("Will replace this string in the input string to the current string in 'Values'")]
    public string ReplaceText;

    private TextMeshProUGUI _textMesh = null;
    int _currentIndex = 0;
    string _input;
    bool _isStarted;
    Coroutine _cycleCoroutine;

    void Start()
    {
        if (Values.Count < 2)
        {
            Debug.LogError("No values to cycle in " + gameObject.name);
            return;
        }

        _textMesh = GetComponent<TextMeshProUGUI>();
        if (_textMesh == null)
        {
            Debug.LogError("TextMeshProUGUI component is required");
            return;
        }

        if (this.isActiveAndEnabled)
        {
            // With a marker or a "{0}" template, the label's current text becomes the input that
            // values are inserted into.
            if (!string.IsNullOrEmpty(ReplaceText) || Values[0].Contains("{0}"))
                StartAnimation(_textMesh.text);
            else
                StartAnimation();
        }
    }

    public void StartAnimation(bool aReset = true)
    {
        // Stops any running cycle first, so two coroutines never advance the index together.
        if (_isStarted && _cycleCoroutine != null)
            StopCoroutine(_cycleCoroutine);

        gameObject.SetActive(true);
        if (_textMesh != null)
        {
            _isStarted = true;
            _cycleCoroutine = StartCoroutine(Cycle(ChangeDelay));
            if (aReset)
            {
                // Set to -1 so that Next moves to index 0 and shows the first value at once, not
                // after the first delay.
                _currentIndex = -1;
                Next();
            }
        }
        // If this re-enables the component, OnEnable sees _isStarted and does not start a second
        // cycle.
        this.enabled = true;
    }

    public void StartAnimation(string aInputString, bool aReset = true)
    {
        _input = aInputString;
        StartAnimation(aReset);
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the first enable does nothing and Start begins the cycle
        // instead.
        if (_textMesh == null) return;

        if (!_isStarted)
            StartAnimation();
    }

    void OnDisable()
    {
        if (_textMesh == null) return;

        if (_isStarted)
        {
            if (_cycleCoroutine != null)
                StopCoroutine(_cycleCoroutine);
            _cycleCoroutine = null;
            _isStarted = false;
        }
    }

    private IEnumerator Cycle(float ChangeDelay)
    {
        while (true)
        {
            yield return new WaitForSeconds(ChangeDelay);
            // Ticks that arrive while inactive do not advance the index.
            if (this.isActiveAndEnabled)
                Next();
        }
    }

    private void Next()
    {
        _currentIndex++;
        // Wraps after the last value: with three values the index runs 0, 1, 2, 0.
        if (_currentIndex >= Values.Count)
            _currentIndex = 0;


        if (!string.IsNullOrEmpty(_input))
        {
            // E.g. input "Loading#", marker "#" and values "." and ".." give "Loading." then
            // "Loading.."; without a marker, each value is a format string whose {0} receives the
            // input.
            if (!string.IsNullOrEmpty(ReplaceText))
                _textMesh.text = _input.Replace(ReplaceText, Values[_currentIndex]);
            else
                _textMesh.text = string.Format(Values[_currentIndex], _input);
        }
        else
        {
            // Without input, the values are shown as they are.
            _textMesh.text = Values[_currentIndex];
        }


    }
}
