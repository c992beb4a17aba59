using Fennetor.Core.DataModel.Profile;

/// <summary>
/// Raised with a profile that was found or changed.
/// </summary>
public delegate void UpdateHandler(IProfile profile);
