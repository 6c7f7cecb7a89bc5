/*
 * Provides small generic tuples of two, three and four items whose equality and hash code come
 * from the items rather than from reference identity. The two- and three-item forms have settable
 * items, while the four-item form is fixed at construction. Equals(object) checks the runtime type
 * and then defers to operator ==, which handles null tuples and compares items pairwise with
 * object.Equals; != just negates ==. The static TupleLH class adds type-inferring Create factories
 * and out-parameter Unpack extensions alongside each tuple's delegate-based Unpack.
 */
using System;

namespace Eppy
{
    /// <summary>
    /// Mutable two-item tuple with value equality based on its items.
    /// </summary>
    [System.Serializable]
    public sealed class TupleLH<T1, T2>
    {
        /// <summary>
        /// Backing fields for the settable Item properties; because GetHashCode reads them,
        /// changing an item while the tuple sits in a hash-based collection leaves it filed under
        /// its old hash.
        /// </summary>
        T1 item1;
        T2 item2;

        public T1 Item1 { get { return item1; } set { item1 = value; } }
        public T2 Item2 { get { return item2; } set { item2 = value; } }

        public TupleLH(T1 item1, T2 item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        public override int GetHashCode()
        {
            // The hash folds each item into a running value, and null items contribute 0. Only the
            // constant 17 * 23 = 391 is marked unchecked; the rest of the arithmetic follows the
            // project's overflow-check setting. Example: items hashing to 5 and 7 give (391 + 5) *
            // 23 + 7 = 9115, and two null items give 391 * 23 = 8993.
            return (unchecked(17 * 23) + (item1 == null ? 0 : item1.GetHashCode())) * 23 + (item2 == null ? 0 : item2.GetHashCode());
        }

        public override bool Equals(object o)
        {
            // The class is sealed, so this test accepts exactly this closed generic type; a null
            // argument fails it and returns false.
            if (!(o is TupleLH<T1, T2>)) {
                return false;
            }
            return (this == (TupleLH<T1, T2>)o);
        }

        public static bool operator == (TupleLH<T1, T2> a, TupleLH<T1, T2> b)
        {
            // Two null tuples are equal and a null tuple never equals a non-null one, so comparing
            // with null never dereferences either side.
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }
            if (object.ReferenceEquals(b, null))
            {
                return false;
            }
            // object.Equals treats two null items as equal and one null item as unequal, and
            // otherwise calls the first item's Equals.
            return object.Equals(a.item1, b.item1) && object.Equals(a.item2, b.item2);
        }

        public static bool operator != (TupleLH<T1, T2> a, TupleLH<T1, T2> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Passes both items to the delegate in order; a null delegate throws
        /// NullReferenceException.
        /// </summary>
        public void Unpack(Action<T1, T2> unpackerDelegate)
        {
            unpackerDelegate.Invoke(Item1, Item2);
        }
    }

    [System.Serializable]
    public sealed class TupleLH<T1, T2, T3>
    {
        T1 item1;
        T2 item2;
        T3 item3;

        public T1 Item1 { get { return item1; } set { item1 = value; } }
        public T2 Item2 { get { return item2; } set { item2 = value; } }
        public T3 Item3 { get { return item3; } set { item3 = value; } }

        public TupleLH(T1 item1, T2 item2, T3 item3)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
        }

        public override int GetHashCode()
        {
            // Same folding as the two-item hash with one more multiply-and-add for the third item,
            // so (x, y, z) and (z, y, x) usually hash differently.
            return ((unchecked(17 * 23) + (item1 == null ? 0 : item1.GetHashCode())) * 23 + (item2 == null ? 0 : item2.GetHashCode())) * 23 + (item3 == null ? 0 : item3.GetHashCode());
        }

        public override bool Equals(object o)
        {
            if (!(o is TupleLH<T1, T2, T3>)) {
                return false;
            }
            TupleLH<T1, T2, T3> t = (TupleLH<T1, T2, T3>)o;
            return (this == t);
        }

        public static bool operator == (TupleLH<T1, T2, T3> a, TupleLH<T1, T2, T3> b)
        {
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }
            if (object.ReferenceEquals(b, null))
            {
                return false;
            }
            // These checks return false early when an item of a is null but the matching item of b
            // is not; the opposite case and the all-non-null case are settled by object.Equals on
            // the last line.
            if (object.ReferenceEquals(a.item1, null) && !object.ReferenceEquals(b.item1, null))
            {
                return false;
            }
            if (object.ReferenceEquals(a.item2, null) && !object.ReferenceEquals(b.item2, null))
            {
                return false;
            }
            if (object.ReferenceEquals(a.item3, null) && !object.ReferenceEquals(b.item3, null))
            {
                return false;
            }
            return object.Equals(a.item1, b.item1) && object.Equals(a.item2, b.item2) && object.Equals(a.item3, b.item3);
        }

        public static bool operator != (TupleLH<T1, T2, T3> a, TupleLH<T1, T2, T3> b)
        {
            return !(a == b);
        }

        public void Unpack(Action<T1, T2, T3> unpackerDelegate)
        {
            unpackerDelegate.Invoke(Item1, Item2, Item3);
        }
    }

    [System.Serializable]
    public sealed class TupleLH<T1, T2, T3, T4>
    {
        /// <summary>
        /// Readonly fields with getter-only properties mean the four items cannot be replaced after
        /// construction.
        /// </summary>
        readonly T1 item1;
        readonly T2 item2;
        readonly T3 item3;
        readonly T4 item4;

        public T1 Item1{ get{ return item1; } }
        public T2 Item2{ get{ return item2; } }
        public T3 Item3{ get{ return item3; } }
        public T4 Item4{ get{ return item4; } }

        public TupleLH(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
            this.item4 = item4;
        }

        public override int GetHashCode()
        {
            return (((unchecked(17 * 23) + (item1 == null ? 0 : item1.GetHashCode())) * 23 + (item2 == null ? 0 : item2.GetHashCode())) * 23 + (item3 == null ? 0 : item3.GetHashCode())) * 23 + (item4 == null ? 0 : item4.GetHashCode());
        }

        public override bool Equals(object o)
        {
            // Compares the exact runtime type; since the class is sealed, this accepts the same
            // objects as the is tests in the smaller tuples.
            if(o == null || o.GetType() != typeof(TupleLH<T1, T2, T3, T4>))
            {
                return false;
            }
            TupleLH<T1, T2, T3, T4> t = (TupleLH<T1, T2, T3, T4>)o;
            return (this == t);
        }

        public static bool operator == (TupleLH<T1, T2, T3, T4> a, TupleLH<T1, T2, T3, T4> b)
        {
            if(object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }
            if(object.ReferenceEquals(b, null))
            {
                return false;
            }
            if(object.ReferenceEquals(a.item1, null) && !object.ReferenceEquals(b.item1, null))
            {
                return false;
            }
            if(object.ReferenceEquals(a.item2, null) && !object.ReferenceEquals(b.item2, null))
            {
                return false;
            }
            if(object.ReferenceEquals(a.item3, null) && !object.ReferenceEquals(b.item3, null))
            {
                return false;
            }
            if(object.ReferenceEquals(a.item4, null) && !object.ReferenceEquals(b.item4, null))
            {
                return false;
            }
            return object.Equals(a.item1, b.item1) && object.Equals(a.item2, b.item2) && object.Equals(a.item3, b.item3) && object.Equals(a.item4, b.item4);
        }

        public static bool operator != (TupleLH<T1, T2, T3, T4> a, TupleLH<T1, T2, T3, T4> b)
        {
            return !(a == b);
        }

        public void Unpack(Action<T1, T2, T3, T4> unpackerDelegate)
        {
            unpackerDelegate.Invoke(Item1, Item2, Item3, Item4);
        }
    }

    [System.Serializable]
    public static class TupleLH
    {

        /// <summary>
        /// The factories let the compiler infer type arguments from the arguments, so Create(1,
        /// "a") yields a TupleLH&lt;int, string&gt;.
        /// </summary>
        public static TupleLH<T1, T2> Create<T1, T2>(T1 item1, T2 second)
        {
            return new TupleLH<T1, T2>(item1, second);
        }

        public static TupleLH<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 second, T3 third)
        {
            return new TupleLH<T1, T2, T3>(item1, second, third);
        }

        public static TupleLH<T1, T2, T3, T4> Create<T1, T2, T3, T4>(T1 item1, T2 second, T3 third, T4 fourth)
        {
            return new TupleLH<T1, T2, T3, T4>(item1, second, third, fourth);
        }

        /// <summary>
        /// Extension form that copies the items into out variables, alongside the instance Unpack
        /// that takes a delegate; calling it on a null tuple throws NullReferenceException when
        /// Item1 is read.
        /// </summary>
        public static void Unpack<T1, T2>(this TupleLH<T1, T2> tuple, out T1 ref1, out T2 ref2)
        {
            ref1 = tuple.Item1;
            ref2 = tuple.Item2;
        }

        public static void Unpack<T1, T2, T3>(this TupleLH<T1, T2, T3> tuple, out T1 ref1, out T2 ref2, out T3 ref3)
        {
            ref1 = tuple.Item1;
            ref2 = tuple.Item2;
            ref3 = tuple.Item3;
        }

        public static void Unpack<T1, T2, T3, T4>(this TupleLH<T1, T2, T3, T4> tuple, out T1 ref1, out T2 ref2, out T3 ref3, out T4 ref4)
        {
            ref1 = tuple.Item1;
            ref2 = tuple.Item2;
            ref3 = tuple.Item3;
            ref4 = tuple.Item4;
        }
    }
}
