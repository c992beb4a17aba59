/*
 * Declares the USA social security number preset: its display name, pattern text and enum value.
 * It reports itself neither enabled nor active and inherits all matching behaviour from
 * PredefinedSearchBase2.
 */
using EvidenceCenter.Ui.WPF.Localization.Locale;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

public class UsaSsnValidator : PredefinedSearchBase2
{
	[SpecialName]
	public override string Name()
	{
		return Resources.Ssns;
	}

	[SpecialName]
	public override string Pattern()
	{
		return Resources.SearchingForUSASocialSecurityNumbers;
	}

	[SpecialName]
	public override bool IsEnabled()
	{
		return false;
	}

	[SpecialName]
	public override bool IsActive()
	{
		return false;
	}

	[SpecialName]
	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.USASocialSecurityNumber;
	}
}
