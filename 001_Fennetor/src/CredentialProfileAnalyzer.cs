/*
 * Recognizes one wallet application's profile files. The search heuristic matches files by a
 * transformed file name, then keeps only streams that pass IsCredentialsStream. That check
 * requires JSON content containing a transformed marker within the first few chunks.
 * ProfileBase.LoadProfile turns each match into a profile using this class's type and fixed name.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class CredentialProfileAnalyzer : ProfileBase
{
    private const string ProfileKey = "profile";

    private const string CredentialsKey = "credentials";

    private const int BufferSize = 1024;

    private const int MaxAttempts = 3;

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // A new heuristic is built on every property read, so the validator is attached to
            // that fresh object and never accumulates.
            ProfileSearchHeuristic ProfileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("whitelist.json", 17));
            ProfileSearchHeuristic.Validators.Add(CredentialProfileAnalyzer.IsCredentialsStream);
            return ProfileSearchHeuristic;
        }
    }

    private static bool IsCredentialsStream(System.IO.Stream stream)
    {
        return Base.Ui.WPF.SafeExecutor.Execute<bool>(() =>
        {
            if (!JsonHelper.IsJsonStream(stream))
            {
                return false;
            }

            stream.Seek(0L, System.IO.SeekOrigin.Begin);
            byte[] buffer = new byte[BufferSize];
            // On each retry the position moves back by this length, so text at the end of one
            // chunk is read again at the start of the next. For example, with a length of 7 the
            // second read starts at byte 1017 instead of 1024.
            int overlap = ProfileHelper.TransformText("profile", 0).Length;
            int attempt = 0;
            while (attempt < MaxAttempts)
            {
                if (attempt > 0)
                {
                    stream.Position -= overlap;
                }

                if (stream.Read(buffer, 0, BufferSize) == 0)
                {
                    return false;
                }

                if (NameMatcher.Contains(System.Text.Encoding.UTF8.GetString(buffer), ProfileHelper.TransformText("\\profile", 0)))
                {
                    return true;
                }

                attempt++;
            }

            return false;
        }, false, null, null);
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.ExodusWallet;
    }

    protected override string GetProfileName(IVolume context, FileInfo file)
    {
        return ProfileHelper.TransformText("Exodus Wallet", 12);
    }
}
