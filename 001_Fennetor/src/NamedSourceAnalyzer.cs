/*
 * Targets files named "profile", without a leading dot, read as the ShellProfile kind.
 */
using System;

sealed class NamedSourceAnalyzer : FilenameProfileBase
{
  protected override String GetProfileName()
  {
    return "profile";
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.ShellProfile;
  }
}
