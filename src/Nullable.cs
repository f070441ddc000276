/*
 * Lets a Nullable be used as a bool that is true exactly when the reference is not null.
 */
using UnityEngine;

public class Nullable
{
    public static implicit operator bool(Nullable o)
    {
        return(o == null) ? false : true;
    }
}
