/// <summary>
/// Called once a search ended, however it ended.
/// </summary>
public delegate void SearchFinishedHandler(object sender, SearchFinishedEventArgs e);
