/*
 * Base for analyzers that find a plist by file name and keep it only if it parses to a dictionary
 * that passes a presence test on one key. Each subclass can invert that test. Each read of
 * ProfileSearchHeuristic builds a new heuristic with IsCountryFile as its validator.
 */
using System.IO;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal abstract class CountryProfileAnalyzerBase : ProfileNameBase
{
	private const string CountryKey = "Country";

	[SpecialName]
	protected abstract bool ShouldInvert();

	[SpecialName]
	protected sealed override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 2);
	}

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameBased(GetProfileName());
			profileSearchHeuristic.Validators.Add(IsCountryFile);
			return profileSearchHeuristic;
		}
	}

	private PlistDictionary ReadDictionary(Stream stream)
	{
		// The "as" cast gives null when the parsed root is not a PlistDictionary.
		return (PlistReader2.ParseStream(stream, AppServices.PrimaryStore, ProfileHelper.TransformText("", 17)) as PlistDictionary);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 12,
				Build = 0,
				Version = 0
			};
		}
	}

	protected CountryProfileAnalyzerBase()
	{
	}

	private bool IsCountryFile(Stream stream)
	{
		PlistDictionary dictionary = ReadDictionary(stream);
		if (dictionary != null)
		{
			// The XOR flips the key test. When ShouldInvert returns false, a file passes if the
			// key exists; when it returns true, a file passes only if the key is missing.
			return ShouldInvert() ^ dictionary.Get(ProfileHelper.TransformText("", 10)) != null;
		}
		// A root that is not a dictionary is rejected whatever ShouldInvert returns.
		return false;
	}
}
