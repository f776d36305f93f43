/*
 * Wraps a generic enumerator of string-to-JsonData pairs so callers using the non-generic
 * IDictionaryEnumerator interface see the same ordered sequence. Every member forwards to the
 * wrapped enumerator, so they all share its position and any ordering it has.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;

internal class OrderedDictionaryEnumerator : IEnumerator,
                                             IDictionaryEnumerator
{
    IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

    public object Current {
        get { return Entry; }
    }

    /// <summary>
    /// Builds a new DictionaryEntry from the current pair on each read, and Current returns it
    /// boxed.
    /// </summary>
    public DictionaryEntry Entry {
        get {
            KeyValuePair<string, JsonData> curr = list_enumerator.Current;
            return new DictionaryEntry (curr.Key, curr.Value);
        }
    }

    public object Key {
        get { return list_enumerator.Current.Key; }
    }

    public object Value {
        get { return list_enumerator.Current.Value; }
    }

    public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator)
    {
        list_enumerator = enumerator;
    }

    public bool MoveNext ()
    {
        return list_enumerator.MoveNext ();
    }

    public void Reset ()
    {
        list_enumerator.Reset ();
    }
}
