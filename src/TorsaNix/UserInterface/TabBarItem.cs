/*
 * Bundles a tab with its integer tag and its RectTransform as a value type. The constructor
 * assigns all three fields without checks.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace TorsaNix.UserInterface
{       
    /// <summary>
    /// Helper structure used to contain all tabs/icons information.
    /// </summary>
    public struct TabBarItem
    {
        public int               tag;
        public Tab               tab;
        public RectTransform transform;
        
        public TabBarItem( int tag, Tab tab, RectTransform transform)
        {
            this.tag       = tag;
            this.tab       = tab;
            this.transform = transform;
        }
    }
}
