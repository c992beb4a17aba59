/// <summary>
/// Progress of a worker: a text and a value.
/// </summary>
public delegate void Marker(string message, int progress);
