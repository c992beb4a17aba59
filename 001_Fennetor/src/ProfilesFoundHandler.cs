/// <summary>
/// Called with each batch of profiles a search finds.
/// </summary>
public delegate void ProfilesFoundHandler(object sender, ProfilesFoundEventArgs e);
