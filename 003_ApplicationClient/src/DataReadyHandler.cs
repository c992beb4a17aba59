/// <summary>
/// Raised with an object the worker produced (its state or result).
/// </summary>
public delegate void DataReadyHandler(object sender, object data);
