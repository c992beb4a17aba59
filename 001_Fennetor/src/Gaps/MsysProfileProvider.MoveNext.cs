using System;
using System.Collections;

internal sealed partial class MsysProfileProvider
{
    private sealed partial class MsysFileEnumerator
    {
        /// <summary>
        /// Yields one profile for a database named msys_ACCOUNT.db that lies under a LocalCache
        /// folder; the account is the part of the name between the prefix and the extension.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if (state != 0)
            {
                return false;
            }
            state = -1;
            string name = sourceFile.Name;
            if (!name.StartsWith(MsysPrefix, StringComparison.OrdinalIgnoreCase) || !name.EndsWith(DbExtension, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (sourceFile.FullName.IndexOf(LocalCacheFolder, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
            string account = name.Substring(MsysPrefix.Length, name.Length - MsysPrefix.Length - DbExtension.Length);
            current = ImProfileFactory.CreateFromFile(Owner, sourceFile, context, account, account);
            state = 1;
            return true;
        }
    }
}
