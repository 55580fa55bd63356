/// <summary>
/// Parameterless void delegate type named gift_item_event, usable as a callback.
/// </summary>
public delegate void gift_item_event();
