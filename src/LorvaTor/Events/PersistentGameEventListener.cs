/*
 * Stays registered from Awake to OnDestroy, so raises still reach it while disabled; the empty
 * overrides stop the base enable/disable registration.
 */
using UnityEngine;

namespace LorvaTor.Events
{
    public class PersistentGameEventListener : GameEventListener
    {
        private void Awake()
        {
            Event.RegisterListener(this);
        }

        private void OnDestroy()
        {
            Event.UnregisterListener(this);
        }

        protected override void OnEnable() { }

        protected override void OnDisable() { }
    }
}
