/*
 * Holds a list of tooltip settings that mirrors the inspector fields of TooltipTrigger, one entry
 * per location.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TilesTooltipList : MonoBehaviour
{
    /// <summary>
    /// Marked serializable so each entry's fields can be edited inside the list in the inspector.
    /// </summary>
    [System.Serializable]
    [SerializeField]
    public class TooltipParameters
    {
        [Header("Tooltip Objects")]
        [SerializeField, Tooltip("The tooltip panel that will be activated or deactivated when triggered.")]
        public GameObject TooltipPanel;
        /// <summary>
        /// If set, TooltipTrigger uses this panel in place of TooltipPanel when it starts.
        /// </summary>
        [SerializeField, Tooltip("Special case because planets and volcanos tooltips are not device separated ")]
        public GameObject TooltipPanelPc;
        [SerializeField, Tooltip("The Indicator that will be activated or deactivated when triggered. Optional.")]
        public GameObject TooltipIndicator;
        [SerializeField, Tooltip("The tooltip info icon that will be activated or deactivated when clicked.")]
        public GameObject TooltipInfoIcon;
        [SerializeField, Tooltip("True : show panel on click, false : show panel on hover")]
        public bool hasToClick = false;
        [SerializeField, Tooltip("True : place tooltip on the center of screen")]
        public bool centerTooltip = false;
        [SerializeField, Tooltip("True : don't check if the black overlay is deactivated to show this tooltip")]
        public bool bypassBlackOverlay = false;
        /// <summary>
        /// The default entry blocks the tooltip while the player cards screen is shown. An empty
        /// array blocks on no screen.
        /// </summary>
        [SerializeField, Tooltip("If this screen is showing, tooltip cannot be visible")]
        public EScreen[] ScreenExceptionArr = new EScreen[] { EScreen.ViewPlayerCardsScreen };
    }

    /// <summary>
    /// Starts empty rather than null, so it can be iterated without a null check.
    /// </summary>
    public List<TooltipParameters> LocationsTooltips = new List<TooltipParameters>();
}
