/*
 * Returns a label computed on every call by passing an empty string and 9 to
 * ProfileHelper.TransformText.
 */
using System;
public static class TextProvider
{
  [NonSerialized]
  internal static string Label;
  [System.Runtime.CompilerServices.SpecialName]
  public static string GetLabel()
  {
    int num = 9;
    return ProfileHelper.TransformText("", num);
  }
}
