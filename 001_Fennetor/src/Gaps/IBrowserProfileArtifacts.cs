/// <summary>A browser profile source that tells the names of the files its profiles keep.</summary>
internal interface IBrowserProfileArtifacts
{
    BrowserProfileFinder2.BrowserFileNames GetBrowserDetails();
}
