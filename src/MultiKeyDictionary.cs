/*
 * A two-level dictionary whose indexer creates the inner dictionary on first access, so dict[a][b]
 * = c needs no setup, while the two-key ContainsKey checks without creating anything.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[ T1 key ]
    {
        get
        {
            if ( !ContainsKey( key ) )
            {
                base.Add( key, new Dictionary<T2, T3>() );
            }

            Dictionary<T2, T3> result;
            TryGetValue( key, out result );
            return result;
        }
    }

    public bool ContainsKey( T1 key1, T2 key2 )
    {
        Dictionary<T2, T3> dict2;
        TryGetValue( key1, out dict2 );

        if ( dict2 == null )
        {
            return false;
        }

        return dict2.ContainsKey( key2 );
    }
}
