/*
 * Inspector-configured extension data: localisation keys, UI prefabs, a numeric publishing date, a
 * rules tab index and an EGameExtension value. Each is exposed as a read-only property over a
 * private serialized field. The nested Comparer orders extensions newest first by PublishingDate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Store
{
    public class TMGameExtension : GameExtension
    {
        /// <summary>
        /// Implements both the typed comparison and IComparer&lt;GameExtension&gt;, so it can sort
        /// either list type. The base-typed overload casts and throws InvalidCastException for any
        /// GameExtension that is not a TMGameExtension.
        /// </summary>
        public class Comparer : Comparer<TMGameExtension>, IComparer<GameExtension>
        {
            public override int Compare(TMGameExtension x, TMGameExtension y)
            {
                // Negation reverses the order. With dates 2 and 5, 2.CompareTo(5) is -1, which
                // becomes 1, so the extension dated 5 sorts first.
                return -x.PublishingDate.CompareTo(y.PublishingDate);
            }

            public int Compare(GameExtension x, GameExtension y)
            {
                var tmgEA = (TMGameExtension) x;
                var tmgEB = (TMGameExtension) y;
                return -tmgEA.PublishingDate.CompareTo(tmgEB.PublishingDate);
            }
        }

        public string TitleLocalisationKey => _titleLocalisationKey;
        public string DescriptionLocalisationKey => _descriptionLocalisationKey;
        public GameObject MainMenuIcon => _mainMenuIcon;
        public GameObject BannerImage => _bannerImage;
        public GameObject IconTab => _iconTab;
        public float PublishingDate => _publishingDate;
        public int RulesTabIndex => _rulesTabIndex;
        public EGameExtension GameExtension => _gameExtension;

        #region Private/protected

        [SerializeField] private string _titleLocalisationKey = null;
        [SerializeField] private string _descriptionLocalisationKey = null;
        [SerializeField] private GameObject _mainMenuIcon = null;
        [SerializeField] private GameObject _bannerImage = null;

        [SerializeField] private GameObject _iconTab = null;
        /// <summary>
        /// Compared only as a float; larger values sort earlier under Comparer.
        /// </summary>
        [SerializeField] private float _publishingDate = 0.0f;
        [SerializeField] private int _rulesTabIndex = 0;
        [SerializeField] private EGameExtension _gameExtension = EGameExtension.None;
        #endregion
    }
}
