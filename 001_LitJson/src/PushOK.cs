/// <summary>
/// A parameterless void delegate; any matching method can be assigned to it and invoked.
/// </summary>
public delegate void PushOK ();
