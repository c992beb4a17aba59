/// <summary>
/// The encoded names of browser files and folders that the browser finders hand to
/// ProfileHelper.TransformText. Their encoded text is not in this tree, so each is empty and
/// decodes to nothing.
/// </summary>
internal static class ListOfBrowserProfiles
{
    internal static class PjCL7Hb8SSHHbxe3rwZPECsuaMZVphRfVVB7Xqe0SYcE
    {
        internal const string QGZOmSNqjIGJp3SO5rN6 = "";
        internal const string VR9Wgam8EowzPx7gt8 = "";
        internal const string VqCV3YNFoSYaTpfmnv9 = "";
    }

    internal static class PmCLl9Hz9QvlzX14rd5vzn2czwJax3aOMSFjeClTz2W7
    {
        internal const string TPYULNNyKEXcCwIxPo7 = "";
        internal const string TjzuacPNpXZ6cPnFjqKnc = "";
    }

    internal static class PoBD2SHKUfXOZwjZj3PzXuc
    {
        internal const string GHeF3SkG4VqA1hEjHI0s = "";
        internal const string NG9buessR5bDQkyUd0cOe = "";
        internal const string adFkSdOaHMeYgYGpuRN1UgAiwfPqZCUp6dpy = "";
        internal const string oal1pfKqmCbsZmD8QQOF = "";
    }

    internal static class Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3
    {
        internal const string PmwWPnRE5MoNwQ48hTIp = "";
        internal const string PxFsdG1mWDHqI1DEbf1 = "";
        internal const string WDHK1p5ZxqlL8QboAa39 = "";
        internal const string bmazV6cmRVBtwyGeTiY = "";
        internal const string hDJBwZAvskSfJYsZn = "";
    }
}
