/// <summary>
/// The media_type of a row in Android's media store "files" table; 0 (none) until the scanner
/// has classified the file.
/// </summary>
internal enum ScanStage
{
    Pending = 0
}
