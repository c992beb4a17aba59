using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Maps software variants to the software they belong to.
/// </summary>
public class SoftwareParentMap
{

	/// <summary>
	/// Maps each variant to its direct parent only. A parent that is itself a key is not followed
	/// further, so lookups never chain.
	/// </summary>
	private Dictionary<Software, Software> parents;

	/// <summary>
	/// Built once by the static constructor and never replaced. The runtime runs type
	/// initialization once, so every caller sees the same filled table.
	/// </summary>
	private static readonly SoftwareParentMap instance;

	/// <summary>
	/// Marked so that serialization skips it; it plays no part in the lookup.
	/// </summary>
	[NonSerialized]
	internal string cacheKey;

	/// <summary>
	/// Gets the parent software of the provided software variant.
	/// </summary>
	/// <param name="software">The software variant.</param>
	/// <returns>The software the variant belongs to.</returns>
	public static Software GetParent(Software software)
	{

		// The dictionary indexer throws KeyNotFoundException for a variant that is not in the
		// table. Call HasParent first when the input may be a top-level product.
		return instance.parents[software];
	}

	/// <summary>
	/// Determines whether the provided software has a parent in the lookup table.
	/// </summary>
	/// <param name="software">The software to check.</param>
	/// <returns>True if the lookup table contains the software; otherwise, False.</returns>
	public static bool HasParent(Software software)
	{

		// Only answers whether the value is a key. A software that appears only as a parent
		// returns false.
		return instance.parents.ContainsKey(software);
	}

	/// <summary>
	/// Fills the lookup table of software variants and their parents.
	/// </summary>
	private SoftwareParentMap()
	{
		// Entries are added with indexer assignment, so a repeated key silently keeps the last
		// parent instead of throwing. Every key appears once, and adding a variant means adding
		// one line here.
		this.parents = new Dictionary<Software, Software>();
		this.parents[Software.PhoneOSOOBEValidation] = Software.WindowsMMOS;
		this.parents[Software.PhoneOSShell] = Software.WindowsMMOS;
		this.parents[Software.PhoneOSDiagCheck] = Software.WindowsMMOS;
		this.parents[Software.AppleUIKit] = Software.AppleApplication;
		this.parents[Software.AppleUIKitCore] = Software.AppleApplication;
		this.parents[Software.AppleUIKitServices] = Software.AppleApplication;
		this.parents[Software.AppleUIKitExtension] = Software.AppleApplication;
		this.parents[Software.AndroidSearchWidget] = Software.AppleApplication;
		this.parents[Software.AndroidSearchWidgetProvider] = Software.AppleApplication;
		this.parents[Software.AndroidDeviceAdminReceiver] = Software.AppleApplication;
		this.parents[Software.AndroidBroadcastReceiver] = Software.AppleApplication;
		this.parents[Software.AndroidScreenSaver] = Software.AppleApplication;
		this.parents[Software.AndroidAccessibilityService] = Software.AppleApplication;
		this.parents[Software.AndroidCameraExtensionsProxy] = Software.AppleApplication;
		this.parents[Software.AppleIWorksShortcut] = Software.Apple;
		this.parents[Software.AppleIWorksPages] = Software.Apple;
		this.parents[Software.AppleIWorksNumbers] = Software.Apple;
		this.parents[Software.AppleIWorksKeynote] = Software.Apple;
		this.parents[Software.AppleIWorksCloud] = Software.Apple;
		this.parents[Software.AppleIWorksTemplate] = Software.Apple;
		this.parents[Software.AppleIWorksExtension] = Software.Apple;
		this.parents[Software.Adobe] = Software.AdobeIncorporated;
		this.parents[Software.AdobeLtd] = Software.AdobeIncorporated;
		this.parents[Software.AdobeIncorpLtd] = Software.AdobeIncorporated;
		this.parents[Software.ArakneRecon] = Software.Arakne;
		this.parents[Software.ArakneReconTools] = Software.Arakne;
		this.parents[Software.DevelopmentCookbook] = Software.CookbookSuite;
		this.parents[Software.Cookbook] = Software.CookbookSuite;
		this.parents[Software.CookbookCompanion] = Software.CookbookSuite;
		this.parents[Software.Android] = Software.SignalM3g;
		this.parents[Software.SignalDesktop] = Software.Signal;
		this.parents[Software.SignalBeta] = Software.Signal;
		this.parents[Software.SignalPortable] = Software.Signal;
	}

	/// <summary>
	/// Initializes the static lookup table.
	/// </summary>
	static SoftwareParentMap()
	{
		// Kept as a static constructor so the table is full before the first GetParent or
		// HasParent call.
		SoftwareParentMap.instance = new SoftwareParentMap();
	}
}
