/*
 * Adapts a caller's equality and hash functions into an EqualityComparer for hashed collections.
 * The two functions must agree, so that items they call equal also get equal hashes.
 */
using System;
using System.Collections.Generic;

public class DelegateEqualityComparer<T0> : EqualityComparer<T0> {
    private readonly Func<T0, T0, bool> equalityFunc;

    private readonly Func<T0, int> hashFunc;

    public DelegateEqualityComparer(Func<T0, T0, bool> equality, Func<T0, int> hash) {
        equalityFunc = equality;
        hashFunc = hash;
    }

    public override bool Equals(T0 x, T0 y) {
        return equalityFunc(x, y);
    }

    public override int GetHashCode(T0 obj) {
        return hashFunc(obj);
    }
}
