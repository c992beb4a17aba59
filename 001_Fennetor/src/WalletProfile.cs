/*
 * Recognizes a wallet data file by name alone. Unlike the credential analyzer, it attaches no
 * content validator, so each file the filename heuristic finds becomes a profile with the
 * miscellaneous wallet type and a fixed transformed profile name.
 */
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class WalletProfile : ProfileBase
{
    private const string WalletProtobufName = "wallet-protobuf";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("wallet.dat", 16));
        }
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.MiscellaneousWallet;
    }

    protected override string GetProfileName(IVolume context, Fennetor.IO.FileInfo file)
    {
        return ProfileHelper.TransformText("Wallet.dat", 19);
    }
}
