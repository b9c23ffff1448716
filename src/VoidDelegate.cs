/// <summary>
/// A callback with no arguments or result, such as the shop's close callback.
/// </summary>
public delegate void VoidDelegate();
