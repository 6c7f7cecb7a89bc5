/*
 * Carries a notification's name and an optional subject object, both fixed at construction.
 */
using UnityEngine;

namespace TorsaNix.Foundation {
    public class Notification {

        public string Name { get; private set; }
        public object Subject { get; private set; }

        public Notification(string name, object subject = null) {
            Name = name;
            Subject = subject;
        }
    }
}
