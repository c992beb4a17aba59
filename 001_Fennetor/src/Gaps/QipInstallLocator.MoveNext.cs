using System.Collections;
using System.Linq;

internal sealed partial class QipInstallLocator
{
    private sealed partial class ProfileEnumerator
    {
        /// <summary>
        /// Yields one profile for a UIN folder whose History folder holds history files; the UIN
        /// is the account.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if (state == 1)
            {
                ReleaseDirectory();
                return false;
            }
            if (state != 0)
            {
                return false;
            }
            state = -1;
            if (!TryGetAccountName(directory, out pendingName))
            {
                return false;
            }
            openedDirectory = directory.GetDirectories(HistoryFolderName).FirstOrDefault();
            if (openedDirectory == null)
            {
                return false;
            }
            state = -3;
            if (!openedDirectory.GetFiles().Any(file => MatchesPrimaryName(file.Name) || MatchesSecondaryName(file.Name)))
            {
                ReleaseDirectory();
                return false;
            }
            current = ImProfileFactory.CreateFromDirectory(Owner, directory, context, pendingName, pendingName);
            state = 1;
            return true;
        }
    }
}
