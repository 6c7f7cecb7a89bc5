/*
 * Turns a deserialized buddy collection response into an array of elements, each pairing a count
 * with its own copy of a games array, and gives the set value equality. The constructor walks
 * json.data.collection in order, so index i here matches index i in the response, and Count and
 * the indexer read that array directly.
 */
using System;

namespace TorsaNix.Network.RestApi
{
    [System.Serializable]
    public class UserBuddiesGetCollectionData
    {
        public CollectionElement[] _collection;

        /// <summary>
        /// Needs json, json.data, json.data.collection and every element's games to be non-null; an
        /// empty collection gives an empty array.
        /// </summary>
        public UserBuddiesGetCollectionData(UserBuddiesGetCollectionDataJson json)
        {
            _collection = new CollectionElement[json.data.collection.Length];

            for (int i = 0; i < _collection.Length; i++)
            {
                var json_el = json.data.collection[i];

                _collection[i] = new CollectionElement(json_el.count, json_el.games);
            }
        }

        public override bool Equals(object obj)
        {
            var tmp = obj as UserBuddiesGetCollectionData;
            if (tmp == null)
                return false;

            // A null or a different type gives false; otherwise the typed overload compares
            // element by element.
            return this.Equals(tmp);
        }

        protected bool Equals(UserBuddiesGetCollectionData other)
        {
            if (_collection == null && other._collection != null)
                return false;
            if (_collection != null && other._collection == null)
                return false;
            if (_collection.Length != other._collection.Length)
                return false;

            for (int i = 0; i < _collection.Length; i++)
            {
                // With two arguments this resolves to static object.Equals, so two null elements
                // match, one null fails, and otherwise CollectionElement's override decides.
                if (!Equals(_collection[i],other._collection[i]))
                    return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            if (_collection == null)
                return 0;

            return _collection.GetHashCode();
        }

        public int Count => _collection.Length;

        public CollectionElement this[int i] => _collection[i];
        
        public class CollectionElement
        {
            readonly int _count;
            readonly string[] _games;

            /// <summary>
            /// Copies games into a fresh array so later writes to the caller's array don't reach
            /// this element.
            /// </summary>
            public CollectionElement(int count, string[] games)
            {
                _count = count;
                _games = new string[games.Length];
                games.CopyTo(_games, 0);
            }

            public override bool Equals(object obj)
            {
                var tmp = obj as CollectionElement;
                if (tmp == null)
                    return false;

                return this.Equals(tmp);
            }

            protected bool Equals(CollectionElement other)
            {
                // Game strings are never compared, only count and whether both arrays are null or
                // both have the same length; count 2 with {"a","b"} equals count 2 with {"c","d"}.
                return _count == other._count && (_games == null && other._games == null || _games != null && other._games != null && _games.Length == other._games.Length);
            }

            public override int GetHashCode()
            {
                // Multiplication binds first, so this is (_count * 397) XOR the games array's
                // reference hash.
                return _count * 397 ^ (_games != null ? _games.GetHashCode() : 0);
            }
            
            public int Count => _count;
            public string[] Games => _games;
        }
    }
}
