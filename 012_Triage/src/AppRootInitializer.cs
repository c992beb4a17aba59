/*
 * Publishes the application folder as the process-level environment variable BecAppRootFolder, and
 * does nothing when that folder is null or empty.
 */
using System;
using System.Linq;
using Fennetor.IO;

internal class AppRootInitializer
{
    public static void InitializeAppRootFolder()
    {
        var applicationFolder = Path.ApplicationFolder;
        if (string.IsNullOrEmpty(applicationFolder))
        {
            return;
        }

        // Either separator counts as a trailing one, so only a path that ends in neither gains
        // one.
        if (applicationFolder.Last() != Path.DirectorySeparatorChar
            && applicationFolder.Last() != Path.AltDirectorySeparatorChar)
        {
            applicationFolder = applicationFolder + Path.DirectorySeparatorChar;
        }

        Environment.SetEnvironmentVariable("BecAppRootFolder", applicationFolder);
    }
}
