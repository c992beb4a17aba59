/*
 * Maps a profile to a search strategy, and a strategy to a profile operation, by looking up an
 * integer code with ProductFactories.FindProfile after writing a trace line; TransformText
 * produces the trace format strings from keyed input.
 */
using Fennetor.Core;
using Fennetor.Core.DataModel.Profile;
using Fennetor.Core.Logging;
using System;

public static class ProfileHelper
{
    /// <summary>
    /// The null-conditional call skips logging when PrimaryStore is null.
    /// </summary>
    private static void LogTrace(string format, params object[] args)
    {
        ((IBasicLogger)AppServices.PrimaryStore)?.Trace(format, args);
    }

    public static IProfileSearchStrategy GetProfileInfo(IProfile profile)
    {
        if (profile == null)
        {
            return null;
        }

        int code = profile.DataTypeInfoId;
        // Zero or negative type ids return null without a factory lookup.
        if (code <= 0)
        {
            return null;
        }

        LogTrace(TransformText("Wm>13", 12), new object[] { code, profile.Path });
        return ProductFactories.FindProfile(code).CreateSource();
    }

    public static IProfileOperation ResolveProfileHandler(IProfileSearchStrategy source)
    {
        if (source == null)
        {
            return null;
        }

        // The strategy's Progress value is the lookup code, so source must also implement
        // IProgressHolder and IProfileTypeInfo or the casts throw.
        int code = ((IProgressHolder)source).Progress;
        if (code <= 0)
        {
            return null;
        }

        LogTrace(TransformText("1xDJP,HBFS", 18), new object[] { code, ((IProfileTypeInfo)source).Version });
        return ProductFactories.FindProfile(code).CreateAnalyzer(source);
    }

    /// <summary>
    /// Stand-in for the decoder of the hidden strings passed with a key: it decodes nothing and
    /// hands the text back as given.
    /// </summary>
    internal static string Format(string value, int id)
    {
        return value;
    }

    internal static string TransformText(string value, int id)
    {
        char[] charArray = value.ToCharArray();
        // The counter starts from a base plus id and rises once per byte, so twice per character.
        int num = 1192717297 + id + 14 + 93;
        for (int i = 0; i < charArray.Length; i++)
        {
            int value2 = charArray[i];
            byte b = (byte)((value2 & 0xFF) ^ num++);
            byte b2 = (byte)((value2 >> 8) ^ num++);
            // Each XORed byte pair is swapped back into one char.
            charArray[i] = (char)((b << 8) | b2);
        }

        return string.Intern(new string(charArray));
    }
}
