/*
 * Tells its country-profile base to invert and to use the ShellSettings reader kind.
 */
using System;

sealed class BoolFlagAnalyzer : CountryProfileAnalyzerBase
{
  protected override Boolean ShouldInvert()
  {
    return true;
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.ShellSettings;
  }
}
