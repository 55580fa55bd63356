using UnityEngine;

// type to be gotten as item..
public enum ItemType
{
    Level,
    /// <summary>
    /// Its name prefixes car unlock keys, so renaming it loses saved unlocks.
    /// </summary>
    Car
}
