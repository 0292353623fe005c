using UnityEngine;

/// <summary>
/// Pair.
/// Sometimes you just need a tuple of two
/// </summary>
public class Pair<T, U> {
    /// <summary>
    /// Leaves First and Second at their type defaults.
    /// </summary>
    public Pair() {
    }

    public Pair(T first, U second) {
        this.First = first;
        this.Second = second;
    }

    public T First { get; set; }
    public U Second { get; set; }
};
