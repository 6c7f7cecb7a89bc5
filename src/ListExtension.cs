/*
 * Extension methods for lists: in-place shuffles driven by either System.Random or
 * UnityEngine.Random, add and remove helpers that skip duplicates or nulls, projections into new
 * lists, and picks of random elements or distinct random indexes. The seeded overloads build or
 * seed a generator and then hand off to the unseeded shuffle. The CreateList variants reuse
 * AddUnique, AddNonNull and ForAll, so their filtering rules match the single-entry helpers. Index
 * picking works on a dictionary keyed by position, built by ToIndexedDictionary, so ignored
 * indexes can be dropped without shifting the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class ListExtension
{
    public static void Swap<T>(this IList<T> list, int indexA, int indexB)
    {
        T tmp = list[indexA];
        list[indexA] = list[indexB];
        list[indexB] = tmp;
    }

    public static void Shuffle<T>(this IList<T> list)
    {
        // Seeds with the millisecond part of the clock, a value from 0 to 999, so two calls in the
        // same millisecond give the same order for equal lists.
        list.Shuffle(DateTime.Now.Millisecond);
    }

    public static void Shuffle<T>(this IList<T> list, int aSeed)
    {
        Random rnd = new Random(aSeed);
        list.ShuffleRandom(rnd);
    }

    /// <summary>
    /// Walks from the end, swapping each last unfixed slot with a random slot at or before it. For
    /// three items: n=3 picks k in 0..2 and swaps it into index 2, then n=2 picks k in 0..1 and
    /// swaps it into index 1.
    /// </summary>
    public static void ShuffleRandom<T>(this IList<T> list, Random aRandomizer)
    {
        for (int n = list.Count; n > 1;)
        {
            // Next(0, n) already returns 0..n-1, so the modulo leaves k unchanged.
            int k = (aRandomizer.Next(0, n)) % n;
            n--;
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    public static void ShuffleUnityRandom<T>(this IList<T> list)
    {
        for (int n = list.Count; n > 1;)
        {
            // The int overload of Range excludes its upper bound, so k is 0..n-1 as in
            // ShuffleRandom, but drawn from Unity's shared generator.
            int k = (UnityEngine.Random.Range(0, n)) % n;
            n--;
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    public static void ShuffleUnityRandom<T>(this IList<T> list, int aSeed)
    {
        // InitState reseeds Unity's global generator, so every later UnityEngine.Random call
        // elsewhere continues from this seed too.
        UnityEngine.Random.InitState(aSeed);
        list.ShuffleUnityRandom();
    }

    public static bool AddUnique<T>( this List<T> aInstance, T aEntry )
    {
        // Contains is a linear scan using default equality, so each call is O(n) in the list size.
        if ( aInstance.Contains( aEntry ) )
        {
            return false;
        }

        aInstance.Add( aEntry );
        return true;
    }

    public static void AddRangeUnique<T>( this List<T> aInstance, List<T> aEntryCollection )
    {
        // Each entry is checked against the list as it grows, so duplicates inside
        // aEntryCollection are also added only once.
        aEntryCollection.ForEach( entry => AddUnique( aInstance, entry ) );
    }

    public static bool AddNonNull<T>(this List<T> aInstance, T aEntry) where T : class
    {
        if (aEntry == null)
        {
            return false;
        }

        aInstance.Add(aEntry);
        return true;
    }

    public static bool AddNonNull<T>(this List<T> aInstance, T? aEntry) where T : struct
    {
        if (aEntry == null)
        {
            return false;
        }

        // The null check above guarantees the nullable has a value before it is unwrapped.
        aInstance.Add((T)aEntry);
        return true;
    }

    public static void AddRangeNonNull<T>( this List<T> aInstance, List<T> aEntryCollection ) where T : class
    {
        aEntryCollection.ForEach(entry => AddNonNull( aInstance, entry ));
    }

    public static void AddRangeNonNull<T>( this List<T> aInstance, List<T?> aEntryCollection ) where T : struct
    {
        aEntryCollection.ForEach(entry => AddNonNull( aInstance, entry ));
    }

    public static void RemoveRange<T>( this List<T> aInstance, List<T> aEntryCollection )
    {
        // List.Remove drops only the first match, so an entry listed twice removes two
        // occurrences.
        aEntryCollection.ForEach( entry => aInstance.Remove( entry ) );
    }

    public static List< R > CreateList< T, R >( this List<T> aInstance, Func< T, R > aExpression )
    {
        // Capacity is preset because exactly one result is added per element.
        List< R > list = new List< R >( aInstance.Count );
        aInstance.ForEach( element => list.Add( aExpression( element ) ) );

        return list;
    }

    public static List< R > CreateList< T, R >( this List<T> aInstance, Predicate<T> aPredicate, Func< T, R > aExpression )
    {
        List< R > list = new List< R >( );

        aInstance.ForAll( 
              element => aPredicate( element )
            , element => list.Add( aExpression( element ) ) );

        return list;
    }

    public static List< R > CreateListUnique< T, R >( this List<T> aInstance, Func< T, R > aExpression )
    {
        List< R > list = new List< R >( );
        // Deduplication runs on the projected values, keeping the first occurrence of each in
        // source order.
        aInstance.ForEach( element => AddUnique<R>( list, aExpression( element ) ) );
        return list;
    }

    public static List< R > CreateListNonNull< T, R >( this List<T> aInstance, Func< T, R > aExpression ) where R : class
    {
        List< R > list = new List< R >( );
        aInstance.ForEach( element => AddNonNull<R>( list, aExpression( element ) ) );
        return list;
    }

    public static List< R > CreateListNonNull< T, R >( this List<T> aInstance, Func< T, R? > aExpression ) where R : struct
    {
        List< R > list = new List< R >( );
        aInstance.ForEach( element => AddNonNull<R>( list, aExpression( element ) ) );
        return list;
    }

    public static T Random< T >( this List<T> aInstance )
    {
        if ( aInstance.Count > 0 )
        {
            return aInstance[ UnityEngine.Random.Range( 0, aInstance.Count ) ];
        }

        // An empty list gives default(T), which for reference types cannot be told apart from a
        // null element.
        return default( T );
    }

    public static void ForAll<T>( this List<T> aInstance, Predicate<T> aPredicate, Action<T> aAction )
    {
        // The count is read once, so elements added by aAction are not visited, and aAction must
        // not shrink the list.
        for ( int i = 0, c = aInstance.Count; i < c; i++ )
        {
            T element = aInstance[ i ];

            if ( aPredicate( element ) )
            {
                aAction( aInstance[ i ] );
            }
        }
    }

    public static List<int> GetDistinctRandomIndexes<T>(this IList<T> source, int count, int? aSeed = null, List<int> aIndexToIgnore = null )
    {
        // Throws before any work when more indexes are asked for than the list holds; it throws
        // again below if ignored indexes leave too few.
        if (count > source.Count)
            throw new ArgumentOutOfRangeException();

        Random rnd = aSeed.HasValue ? new Random(aSeed.Value) : new Random();

        Dictionary<int, T> source2 = source.ToIndexedDictionary();

        if ( aIndexToIgnore != null )
        {
            for ( int i = 0; i < aIndexToIgnore.Count; i++ )
            {
                source2.Remove( aIndexToIgnore[ i ] );
            }

            if ( count > source2.Count )
                throw new ArgumentOutOfRangeException();
        }

        // When more than half the list is wanted, random keys are removed until count remain.
        // Otherwise random indexes are drawn until count distinct, non-ignored ones are found.
        // With 10 items, count 8 removes two keys, while count 3 draws three.
        if ( count > source.Count * 0.5f )
        {
            while (source2.Count > count)
            {
                // Drawing a key that is already gone leaves the dictionary unchanged, so the loop
                // just draws again.
                source2.Remove(rnd.Next(source.Count));
            }

            return source2.Select(kvp => kvp.Key).ToList();
        }
        else
        {
            var result = new Dictionary<int, T>(count);

            while (result.Count < count)
            {
                int rndIndex = rnd.Next(source.Count);
                // A draw is accepted only if it is new and was not removed as ignored.
                if (!result.ContainsKey(rndIndex) && source2.ContainsKey(rndIndex))
                    result.Add(rndIndex, source[rndIndex]);
            }

            return result.Select(kvp => kvp.Key).ToList();
        }
    }

    /// <summary>
    /// Same selection as GetDistinctRandomIndexes, but it draws from Unity's global generator and
    /// takes no seed.
    /// </summary>
    public static List<int> GetDistinctUnityRandomIndexes<T>(this IList<T> source, int count, List<int> aIndexToIgnore = null )
    {
        if (count > source.Count)
            throw new ArgumentOutOfRangeException();

        Dictionary<int, T> source2 = source.ToIndexedDictionary();

        if ( aIndexToIgnore != null )
        {
            for ( int i = 0; i < aIndexToIgnore.Count; i++ )
            {
                source2.Remove( aIndexToIgnore[ i ] );
            }

            if ( count > source2.Count )
                throw new ArgumentOutOfRangeException();
        }

        if ( count > source.Count * 0.5f )
        {
            while (source2.Count > count)
            {
                source2.Remove( UnityEngine.Random.Range( 0, source.Count ) );
            }

            return source2.Select(kvp => kvp.Key).ToList();
        }
        else
        {
            var result = new Dictionary<int, T>(count);

            while (result.Count < count)
            {
                int rndIndex = UnityEngine.Random.Range( 0, source.Count );
                if (!result.ContainsKey(rndIndex) && source2.ContainsKey(rndIndex))
                    result.Add(rndIndex, source[rndIndex]);
            }

            return result.Select(kvp => kvp.Key).ToList();
        }
    }

    public static Dictionary<int, T> ToIndexedDictionary<T>(this IEnumerable<T> lst)
    {
        return lst.ToIndexedDictionary(t => t);
    }

    public static Dictionary<int, T> ToIndexedDictionary<S, T>(this IEnumerable<S> lst, Func<S, T> valueSelector)
    {
        int index = -1;
        // The index starts at -1 and is pre-incremented, so the first element gets key 0 and each
        // key equals the element's position.
        return lst.ToDictionary(t => ++index, valueSelector);
    }
}
