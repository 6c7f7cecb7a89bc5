/*
 * One selectable choice button: it stores the index and click callback given by ConfigureButton,
 * and on click reports that index unless it is disabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CardActionChoice : MonoBehaviour
{ 
    [SerializeField]
    private Transform m_CardChoiceContainer;
    public Transform CardChoiceContainer
    {
        get { return m_CardChoiceContainer; }
    }

    public int Index { get; private set; }

    [SerializeField]
    private Image m_ImgHighlight;

    [SerializeField]
    private GameObject m_DisableEffect;

    private Action<int> choiceSelectedCallback;

    public void ConfigureButton(int index, Action<int> callback)
    {
        Index = index;
        choiceSelectedCallback = callback;
    }

    /// <summary>
    /// The disabled state lives only in whether the disable effect object is active, and
    /// IsInteractable reads that same flag back.
    /// </summary>
    public void EnableButton(bool canEnable)
    {
        m_DisableEffect.SetActive(!canEnable);
    }

    public bool IsInteractable()
    {
        return !m_DisableEffect.activeSelf;
    }

    public void SetHighlight(bool canHighlight)
    {
        m_ImgHighlight.enabled = canHighlight;
    }

    /// <summary>
    /// Clicks while disabled, or before ConfigureButton has supplied a callback, do nothing.
    /// </summary>
    public void OnClick()
    {
        if (!IsInteractable())
        {
            return;
        }
                
        if (choiceSelectedCallback != null)
        {
            choiceSelectedCallback(Index);
        }
    }
}
