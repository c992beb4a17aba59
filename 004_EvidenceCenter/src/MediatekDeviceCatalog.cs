/*
 * Builds a catalog of device profiles for MediaTek-based phones and tablets, and caches it. Each
 * profile links a vendor, a model, a chip version and a set of acquisition types. LoadCatalog
 * builds the list under a static lock, and only the first call that completes does so. It starts
 * from a hand-written table, then adds one fallback "Mediatek" entry for each chip version from
 * GetChipVersions that no table entry names. The finished list stays in a static field, and every
 * call hands the same list by reference to a new catalog instance through SetDevices, which
 * callers then read with GetDevices.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using EvidenceCenter.Base.Acquisition.Mobile;

using EvidenceCenter.MobileAcquisition.Mediatek;

/// <summary>
/// Instances hold a device list, and the static members build the one shared list that LoadCatalog
/// gives to every instance. A catalog made with new has no list until SetDevices is called, so
/// GetDevices on it returns null.
/// </summary>
public class MediatekDeviceCatalog

{

	/// <summary>
	/// Per-instance view of the device list. In catalogs from LoadCatalog it points at the same
	/// list object as the static cache, so all such instances share one list rather than copies.
	/// </summary>
	private IReadOnlyList<DeviceProfile> _allMediatekDevices;

	/// <summary>
	/// Static lock that makes concurrent first calls to LoadCatalog build the list only once.
	/// Without it, two threads could both see a null cache, build two lists and overwrite each
	/// other's assignment.
	/// </summary>
	private static object _lockObj = new object();

	/// <summary>
	/// Process-wide cache of the built list. It stays null until a LoadCatalog call gets through
	/// the whole build, and after that it is only read. If the build throws, it stays null and the
	/// next call tries again.
	/// </summary>
	private static IReadOnlyList<DeviceProfile> _mediatekDevices;

	/// <summary>
	/// Returns whatever list this instance holds, with no copy and no lazy load. Callers must have
	/// gone through LoadCatalog or SetDevices first, or they get null.
	/// </summary>
	public IReadOnlyList<DeviceProfile> GetDevices()
	{
		// The list is typed IReadOnlyList, but for LoadCatalog instances it is the cached List
		// itself. A caller that casts it back to List could change the data every other catalog
		// sees.
		return _allMediatekDevices;
	}

	/// <summary>
	/// Replaces only this instance's list. The static cache and other catalogs keep the list they
	/// already had, and any later LoadCatalog call still returns the cached list. Null is accepted
	/// and makes GetDevices return null.
	/// </summary>
	public void SetDevices(IReadOnlyList<DeviceProfile> devices)
	{
		// Stores the reference as given, so later changes the caller makes to that collection show
		// through this catalog.
		_allMediatekDevices = devices;
	}

	/// <summary>
	/// Lists the chip versions that can get a fallback catalog entry: every value of the
	/// MediatekChipVersion enum whose numeric value is below 1000. Values of 1000 and above are
	/// never returned, so no fallback profile is built for them.
	/// </summary>
	public static IEnumerable<MediatekChipVersion> GetChipVersions()
	{
		// Enum.GetValues returns values ordered by their underlying numeric value, so the result
		// and the fallback entries built from it follow that order. If the enum holds two names
		// for one number, the same value may come back more than once.
		return Enum.GetValues(typeof(MediatekChipVersion))
				.Cast<MediatekChipVersion>().Where(mcv => (int) mcv < 1000);
	}

	/// <summary>
	/// Returns a new catalog instance backed by the shared device list, and builds that list on the
	/// first call. The build runs inside the lock. The wrap at the end runs outside it, because the
	/// cache is no longer written after it is set.
	/// </summary>
	public static MediatekDeviceCatalog LoadCatalog()
	{
		// Every call takes the lock, not only the first one. This costs a short wait when callers
		// overlap, and in return the null check and the single assignment below can never
		// interleave between threads.
		lock (_lockObj)
		{
			// Only the first call that gets here with an empty cache builds the table. Later calls
			// skip straight to wrapping the cached list.
			if (_mediatekDevices == null)
			{
				// Acquisition set used in the table for entries with a specific chip version: the
				// plain MTK acquisition plus both agent dump types.
				var al = new[]
				{
					MobileAcquisitionType.MTKAcquisition,
					MobileAcquisitionType.MTKAgentAcquisitionLogicalDump,
					MobileAcquisitionType.MTKAgentAcquisitionPhysicalDump
				};
				// Acquisition set used in the table for entries whose chip version is
				// NotSupported: only the two agent dump types, without the plain MTK acquisition.
				var al2 = new[]
				{
					MobileAcquisitionType.MTKAgentAcquisitionLogicalDump,
					MobileAcquisitionType.MTKAgentAcquisitionPhysicalDump
				};
				// Acquisition set with only the plain MTK acquisition. The first "Generic Mediatek
				// device" entry and every fallback chip entry added after the table use it.
				var atl = new[]
				{
					MobileAcquisitionType.MTKAcquisition
				};

				// Hand-written table, grouped by vendor. The first entry, with chip Generic and an
				// empty model, is the only one that sets ShowDummyDevice. Several entries share an
				// internal keyword (the three "AcerIconiaOne10" tablets, for example), so a
				// keyword does not pick out a single profile. Model numbers are passed as one
				// comma-separated string per profile.
				var allDevices = new List<DeviceProfile>
								 {
									 new DeviceProfile("Generic Mediatek device", "",
														MediatekChipVersion.Generic, atl) { ShowDummyDevice = true },

									 new DeviceProfile("Acer", "Iconia One 10 B3-A30", MediatekChipVersion.MT8163, al,
														internalKeywords: "AcerIconiaOne10"),
									 new DeviceProfile("Acer", "Iconia One 10 B3-A40", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AcerIconiaOne10"),
									 new DeviceProfile("Acer", "Iconia One 10 B3-A50", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AcerIconiaOne10"),
									 new DeviceProfile("Acer", "Iconia One 8 B1-860", MediatekChipVersion.MT8163, al,
														internalKeywords: "AcerIconiaOne8"),
									 new DeviceProfile("Acer", "Iconia Talk S", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AcerIconiaTalkS"),

									 new DeviceProfile("Alba", "Tablet", MediatekChipVersion.MT8127, al,
														internalKeywords: "AlbaTablet"),

									 new DeviceProfile("Alcatel", "1 5033", MediatekChipVersion.MT6739, al,
														internalKeywords: "Alcatel1"),
									 new DeviceProfile("Alcatel", "1C", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Alcatel1C"),

									 new DeviceProfile("Alcatel", "3L (2018) 5034", MediatekChipVersion.MT6739, al,
														internalKeywords: "Alcatel3L"),
									 new DeviceProfile("Alcatel", "3T 8", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Alcatel3T8", modelNumbers: "9027Q, 9027W, 9032X"),
									 new DeviceProfile("Alcatel", "A30 5049", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AlcatelA305049"),
									 new DeviceProfile("Alcatel", "A5 LED 5085", MediatekChipVersion.MT6753, al,
														internalKeywords: "AlcatelA5LED5085"),
									 new DeviceProfile("Alcatel", "Idol 5", MediatekChipVersion.MT6753, al,
														internalKeywords: "AlcatelIdol5", modelNumbers: "6058D"),
									 new DeviceProfile("Alcatel", "Tetra 5041C", MediatekChipVersion.MT6739, al,
														internalKeywords: "AlcatelTetra5041C"),
									 new DeviceProfile("Alcatel", "U5 / Orange Rise 52", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AlcatelU5OrangeRise52"),

									 new DeviceProfile("Alcatel/TCL", "A1 A501DL", MediatekChipVersion.MT6739, al,
														internalKeywords: "AlcatelTCLA1"),
									 new DeviceProfile("Alcatel/TCL", "LX A502DL", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AlcatelTCLLX"),

									 new DeviceProfile("Alldocube", "iPlay 10 Pro", MediatekChipVersion.MT8163, al,
														internalKeywords: "AlldocubeIPlay10Pro"),
									 new DeviceProfile("Alldocube", "iPlay 8", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AlldocubeIPlay8"),

									 new DeviceProfile("Amazon", "Fire 7 2019", MediatekChipVersion.MT8163, al,
														internalKeywords: "AmazonFire72019"),
									 new DeviceProfile("Amazon", "Fire HD 10 2017", MediatekChipVersion.MT8173, al,
														internalKeywords: "AmazonFireHD102017"),
									 new DeviceProfile("Amazon", "Fire HD 10 2019", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "AmazonFireHD102019"),
									 new DeviceProfile("Amazon", "Fire HD 8 2016", MediatekChipVersion.MT8163, al,
														internalKeywords: "AmazonFireHD82016"),
									 new DeviceProfile("Amazon", "Fire HD 8 2017", MediatekChipVersion.MT8163, al,
														internalKeywords: "AmazonFireHD82017"),
									 new DeviceProfile("Amazon", "Fire HD 8 2018", MediatekChipVersion.MT8163, al,
														internalKeywords: "AmazonFireHD82018"),

									 new DeviceProfile("ANRY", "S20", MediatekChipVersion.MT6797, al,
														internalKeywords: "ANRYS20"),

									 new DeviceProfile("ASUS", "ZenFone 3 Max ZC520TL", MediatekChipVersion.MT6737T, al,
														internalKeywords: "ASUSZenFone3MaxZC520TL", modelNumbers: "X008D, X008DA, X008DC, X00KD"),
									 new DeviceProfile("ASUS", "ZenFone Max Plus X018D", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "ASUSZenFoneMaxPlusX018D"),
									 new DeviceProfile("ASUS", "ZenPad 3s 10 Z500M", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "ASUSZenPad3s10Z500M", modelNumbers: "P027"),
									 new DeviceProfile("ASUS", "ZenPad Z3xxM(F)", MediatekChipVersion.MT8163, al,
														internalKeywords: "ASUSZenPadZ3"),

									 new DeviceProfile("Barnes & Noble", "NOOK Tablet 10.1' BNTV650", MediatekChipVersion.MT8163, al,
														internalKeywords: "BarnesNobleNOOKTabletBNTV650"),
									 new DeviceProfile("Barnes & Noble", "NOOK Tablet 7' BNTV450", MediatekChipVersion.MT8163, al,
														internalKeywords: "BarnesNobleNOOKTabletBNTV450"),
									 new DeviceProfile("Barnes & Noble", "NOOK Tablet 7' BNTV460", MediatekChipVersion.MT8163, al,
														internalKeywords: "BarnesNobleNOOKTabletBNTV460"),

									 new DeviceProfile("Blackview", "A8 Max", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BlackviewA8Max"),
									 new DeviceProfile("Blackview", "BV9600 Pro (Helio P60)", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BlackviewBV9600Pro"),

									 new DeviceProfile("BLU", "Life Max", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BLULifeMax"),
									 new DeviceProfile("BLU", "Life One X", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BLULifeOneX"),
									 new DeviceProfile("BLU", "R1", MediatekChipVersion.MT6735, al,
														internalKeywords: "BLUR1"),
									 new DeviceProfile("BLU", "R2 LTE", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BLUR2"),
									 new DeviceProfile("BLU", "S1", MediatekChipVersion.MT6750, al,
														internalKeywords: "BLUS1"),
									 new DeviceProfile("BLU", "Tank Xtreme Pro", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BLUTankXtremePro"),
									 new DeviceProfile("BLU", "Vivo 8L", MediatekChipVersion.MT6753, al,
														internalKeywords: "BLUVivo8L"),
									 new DeviceProfile("BLU", "Vivo XI", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BLUVivoXI"),
									 new DeviceProfile("BLU", "Vivo XL4", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BLUVivoXL4"),

									 new DeviceProfile("Bluboo", "S8", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BlubooS8"),

									 new DeviceProfile("BQ", "Aquaris M4.5", MediatekChipVersion.MT6735M, al,
														internalKeywords: "BQAquarisM45"),
									 new DeviceProfile("BQ", "Aquaris M8", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "BQAquarisM8"),

									 new DeviceProfile("CAT", "S41", MediatekChipVersion.MT6757, al,
														internalKeywords: "CATS41", modelNumbers: "S41"),

									 new DeviceProfile("Coolpad", "Cool Play 8 Lite", MediatekChipVersion.MT6739, al,
														internalKeywords: "CoolpadCoolPlay8Lite"),
									 new DeviceProfile("Coolpad", "Legacy S(R)", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "CoolpadLegacySR"),

									 new DeviceProfile("Cubot", "Power", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "CubotPower"),

									 new DeviceProfile("Doogee", "X70", MediatekChipVersion.MT6580, al,
														internalKeywords: "DoogeeX70"),

									 new DeviceProfile("Dragon Touch", "K10", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "DragonTouchK10"),

									 new DeviceProfile("Echo", "Feeling", MediatekChipVersion.MT6739, al,
														internalKeywords: "EchoFeeling"),

									 new DeviceProfile("Evercoss", "Genpro X Pro S50", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "EvercossGenproXProS50"),

									 new DeviceProfile("Fly", "Stratus 7", MediatekChipVersion.MT6570, al,
														internalKeywords: "FlyStratus7"),

									 new DeviceProfile("Gionee", "F103 Pro", MediatekChipVersion.MT6735, al,
														internalKeywords: "GioneeF103", modelNumbers: "F103 Pro"),
									 new DeviceProfile("Gionee", "M7", MediatekChipVersion.MT6758, al,
														internalKeywords: "GioneeM7"),
									 new DeviceProfile("Gionee", "S9", MediatekChipVersion.MT6755, al,
														internalKeywords: "GioneeS9"),

									 new DeviceProfile("HiSense", "Infinity H12 Lite", MediatekChipVersion.MT6739, al,
														internalKeywords: "HiSenseInfinityH12Lite"),

									 new DeviceProfile("HomTom", "HT20", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "HomTomHT20"),

									 new DeviceProfile("HTC", "Desire 12", MediatekChipVersion.MT6739, al,
														internalKeywords: "HTCDesire12"),

									 new DeviceProfile("Huawei", "GR3", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "HuaweiGR3"),
									 new DeviceProfile("Huawei", "Y5II", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "HuaweiY5II", modelNumbers: "CUN-U29, CUN-U19, CUN-U09, CUN-L21, CUN-L22, CUN-L01, CUN-L02, CUN-L03, CUN-L33, CUN-L23"),
									 new DeviceProfile("Huawei", "Y6II", MediatekChipVersion.MT6735, al,
														internalKeywords: "HuaweiY6II"),

									 new DeviceProfile("ION", "Gravity", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "IONGravity"),

									 new DeviceProfile("Lava", "Iris 88S", MediatekChipVersion.MT6739, al,
														internalKeywords: "LavaIris88S"),

									 new DeviceProfile("Lenovo", "A5", MediatekChipVersion.MT6739, al,
														internalKeywords: "LenovoA5", modelNumbers: "L18021, L18081, L18011"),
									 new DeviceProfile("Lenovo", "C2", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LenovoC2", modelNumbers: "K10a40"),

									 new DeviceProfile("Lenovo", "Tab E7", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LenovoTabE7"),
									 new DeviceProfile("Lenovo", "Tab E8", MediatekChipVersion.MT8163, al,
														internalKeywords: "LenovoTabE8"),
									 new DeviceProfile("Lenovo", "Tab 2 A10-70F", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LenovoTab2A10-70F"),
									 new DeviceProfile("Lenovo", "Tab 3 10", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LenovoTab310"),

									 new DeviceProfile("Lenovo", "Vibe K5 Note", MediatekChipVersion.MT6755, al,
														internalKeywords: "LenovoVibeK5Note"),

									 new DeviceProfile("LG", "K10 (2016)", MediatekChipVersion.MT6753, al,
														internalKeywords: "LGK102016"),
									 new DeviceProfile("LG", "K10 (2017)", MediatekChipVersion.MT6750, al,
														internalKeywords: "LGK102017", modelNumbers: "M250, X400, LGM-K121K, LGM-K121L"),
									 new DeviceProfile("LG", "K10 (2018)", MediatekChipVersion.MT6750, al,
														internalKeywords: "LGK102018"),
									 new DeviceProfile("LG", "K11 (2018)", MediatekChipVersion.MT6750, al,
														internalKeywords: "LGK112018"),
									 new DeviceProfile("LG", "K30", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LGK30", modelNumbers: "LM-X410.F, LM-X410(FG), LM-X410.FN, LM-X410.FGN, LM-X410PM, LM-X410UM, LM-X210K"),
									 new DeviceProfile("LG", "K20 (2019)", MediatekChipVersion.MT6739, al,
														internalKeywords: "LGK202019", modelNumbers: "LM-X120EMW, LMX120EMW, LM-X120, LMX120BMW"),
									 new DeviceProfile("LG", "K30 (2019)", MediatekChipVersion.MT6735, al,
														internalKeywords: "LGK302019", modelNumbers: "LM-X320EMW, LMX320EMW, LMX320ZMW, LM-X320ZMW"),
									 new DeviceProfile("LG", "K22", MediatekChipVersion.MT6582, al,
														internalKeywords: "LGK22", modelNumbers: "LMK200Z, LMK200E, LMK200B, LM-K200"),
									 new DeviceProfile("LG", "K50", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LGK50", modelNumbers: "LMX520BMW, LMX520EMW, LM-X520, 802LG"),
									 new DeviceProfile("LG", "K8+ (2018) X210ULMA", MediatekChipVersion.MT6750, al,
														internalKeywords: "LGK8Plus2018X210ULMA"),
									 new DeviceProfile("LG", "Q7", MediatekChipVersion.MT6755, al,
														internalKeywords: "LGQ7", modelNumbers: "LM-Q610, LM-Q610.FG, LM-Q610.FGN, LM-Q610(FGN), LM-Q610.YN, LM-Q725L, LM-Q725K, LM-Q725S"),
									 new DeviceProfile("LG", "Stylo 4", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LGStylo4"),
									 new DeviceProfile("LG", "Tribute Dynasty", MediatekChipVersion.MT6750, al,
														internalKeywords: "LGTributeDynasty"),
									 new DeviceProfile("LG", "X power 2/M320", MediatekChipVersion.MT6750, al,
														internalKeywords: "LGXPower2M320"),
									 new DeviceProfile("LG", "Xpression Plus 2", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LGXpressionPlus2"),
									 new DeviceProfile("LG", "Xpression Harmony 3", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LGXpressionHarmony3"),
									 new DeviceProfile("LG", "Xpression K40 LMX420", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "LGXpressionK40LMX420"),

									 new DeviceProfile("Lumigon", "T3", MediatekChipVersion.MT6795, al,
														internalKeywords: "LumigonT3"),

									 new DeviceProfile("Meizu", "M5c", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "MeizuM5c", modelNumbers: "M5c, MZ-M5c"),
									 new DeviceProfile("Meizu", "M6", MediatekChipVersion.MT6750, al,
														internalKeywords: "MeizuM6", modelNumbers: "M6, MZ-MEIZU M6"),
									 new DeviceProfile("Meizu", "Pro 7 Plus", MediatekChipVersion.MT6799, al,
														internalKeywords: "MeizuPro7Plus", modelNumbers: "PRO 7 Plus"),

									 new DeviceProfile("Motorola", "Moto C series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "MotorolaMotoC"),
									 new DeviceProfile("Motorola", "Moto E3 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "MotorolaMotoE3"),
									 new DeviceProfile("Motorola", "Moto E4 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "MotorolaMotoE4"),

									 new DeviceProfile("Nokia", "1", MediatekChipVersion.MT6737M, al,
														internalKeywords: "Nokia1", modelNumbers: "TA-1047, TA-1060, TA-1056, TA-1079, TA-1066"),
									 new DeviceProfile("Nokia", "1 Plus", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Nokia1Plus", modelNumbers: "TA-1130, TA-1111, TA-1123, TA-1127, TA-1131"),
									 new DeviceProfile("Nokia", "3", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Nokia3", modelNumbers: "TA-1032, TA-1020, TA-1028, TA-1038"),
									 new DeviceProfile("Nokia", "3.1", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Nokia31", modelNumbers: "TA-1049, TA-1057, TA-1063, TA-1070, TA-1074"),
									 new DeviceProfile("Nokia", "3.1 Plus", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Nokia31Plus", modelNumbers: "TA-1118, TA-1125, TA-1113, TA-1117, TA-1124, TA-1125"),
									 new DeviceProfile("Nokia", "5.1", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Nokia51", modelNumbers: "TA-1075, TA-1061, TA-1088, TA-1081, TA-1076"),
									 new DeviceProfile("Nokia", "5.1 Plus", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Nokia5.1Plus"),
									 new DeviceProfile("Nokia", "X5", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "NokiaX5"),

									 new DeviceProfile("Odys", "PACE 10", MediatekChipVersion.MT8163, al,
														internalKeywords: "OdysPACE10"),

									 new DeviceProfile("Onn", "7' Android tablet", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Onn7AndroidTablet"),
									 new DeviceProfile("Onn", "8' & 10' tablet series", MediatekChipVersion.MT8163, al,
														internalKeywords: "Onn810tabletSeries"),

									 new DeviceProfile("Oppo", "A59 series", MediatekChipVersion.MT6750, al,
														internalKeywords: "OppoA59Series"),
									 new DeviceProfile("Oppo", "A5s", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoA5s"),
									 new DeviceProfile("Oppo", "A7x ", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoA7x"),
									 new DeviceProfile("Oppo", "F5 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoF5Series"),
									 new DeviceProfile("Oppo", "A73", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoA73"),
									 new DeviceProfile("Oppo", "F7 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoF7Series"),
									 new DeviceProfile("Oppo", "F9 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoF9Series"),
									 new DeviceProfile("Oppo", "R9xm series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OppoR9xmSeries"),

									 new DeviceProfile("Oukitel", "K12", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OukitelK12"),
									 new DeviceProfile("Oukitel", "K6", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OukitelK6"),
									 new DeviceProfile("Oukitel", "K9", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OukitelK9"),
									 new DeviceProfile("Oukitel", "U18", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "OukitelU18"),

									 new DeviceProfile("Philips", "E518", MediatekChipVersion.MT6739, al,
														internalKeywords: "PhilipsE518"),

									 new DeviceProfile("Protruly", "D7", MediatekChipVersion.MT6797, al,
														internalKeywords: "ProtrulyD7"),

									 new DeviceProfile("RCA", "Voyager III - RCT6973W43MDN", MediatekChipVersion.MT8167, al,
														internalKeywords: "RCAVoyagerIIIRCT6973W43MDN"),

									 new DeviceProfile("Realme", "1", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Realme1", modelNumbers: "CPH1859, CPH1861, 1861"),
									 new DeviceProfile("Realme", "3", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "Realme3", modelNumbers: "RMX1825, RMX1821, 1821"),

									 new DeviceProfile("Snopow", "M10 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "SnopowM10Series"),

									 new DeviceProfile("Sony", "Xperia C4", MediatekChipVersion.MT6752, al,
														internalKeywords: "SonyXperiaC4", modelNumbers: "E5303, E53063E5353, E5353, E5306"),
									 new DeviceProfile("Sony", "Xperia C5 series", MediatekChipVersion.MT6752, al,
														internalKeywords: "SonyXperiaC5Series"),
									 new DeviceProfile("Sony", "Xperia L1", MediatekChipVersion.MT6737T, al,
														internalKeywords: "SonyXperiaL1", modelNumbers: "G3312, G3311, G3313"),
									 new DeviceProfile("Sony", "Xperia L3", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "SonyXperiaL3", modelNumbers: "I3312, I4312, I4332, I3322"),
									 new DeviceProfile("Sony", "Xperia M5 series", MediatekChipVersion.MT6795, al,
														internalKeywords: "SonyXperiaM5Series"),
									 new DeviceProfile("Sony", "Xperia XA series", MediatekChipVersion.MT6755, al,
														internalKeywords: "SonyXperiaXASeries"),
									 new DeviceProfile("Sony", "Xperia XA1 series", MediatekChipVersion.MT6757, al,
														internalKeywords: "SonyXperiaXA1Series"),

									 new DeviceProfile("Southern Telecom", "Smartab ST1009X", MediatekChipVersion.MT8167, al,
														internalKeywords: "SouthernTelecomSmartabST1009X"),

									 new DeviceProfile("Teclast", "M30", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "TeclastM30"),

									 new DeviceProfile("TECNO", "Spark 3 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "TECNOSpark3Series"),

									 new DeviceProfile("Umidigi", "F1 series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "UmidigiF1"),
									 new DeviceProfile("Umidigi", "Power", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "UmidigiPower"),

									 new DeviceProfile("Verizon", "Ellipsis 10 HD QTAXIA1", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "VerizonEllipsis10HDQTAXIA1"),

									 new DeviceProfile("Vernee", "Mix 2", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "VerneeMix2"),

									 new DeviceProfile("Wiko", "Ride", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "WikoRide"),
									 new DeviceProfile("Wiko", "Sunny", MediatekChipVersion.MT6580, al,
														internalKeywords: "WikoSunny"),
									 new DeviceProfile("Wiko", "View3", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "WikoView3", modelNumbers: "W-P311-EEA"),

									 new DeviceProfile("Xiaomi", "Redmi 6", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "XiaomiRedmi6"),
									 new DeviceProfile("Xiaomi", "Redmi 6A series", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "XiaomiRedmi6ASeries"),

									 new DeviceProfile("ZTE", "Blade 10 Prime", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "ZTEBlade10Prime", modelNumbers: "Z6530"),
									 new DeviceProfile("ZTE", "Blade A530", MediatekChipVersion.MT6739, al,
														internalKeywords: "ZTEBladeA530"),
									 new DeviceProfile("ZTE", "Blade A7 Prime", MediatekChipVersion.NotSupported, al2,
														internalKeywords: "ZTEBladeA7Prime"),
									 new DeviceProfile("ZTE", "Blade D6", MediatekChipVersion.MT6735, al,
														internalKeywords: "ZTEBladeD6"),
									 new DeviceProfile("ZTE", "Blade V6", MediatekChipVersion.MT6735, al,
														internalKeywords: "ZTEBladeV6"),
									 new DeviceProfile("ZTE", "Blade V8 Lite", MediatekChipVersion.MT6750, al,
														internalKeywords: "ZTEBladeV8Lite"),
									 new DeviceProfile("ZTE", "Quest 5 Z3351S", MediatekChipVersion.MT6739, al,
														internalKeywords: "ZTEQuest5Z3351S"),
									 new DeviceProfile("ZTE", "Voyage 4S", MediatekChipVersion.MT6735, al,
														internalKeywords: "ZTEVoyage4S"),
									 new DeviceProfile("ZTE", "Voyage Blade A611", MediatekChipVersion.MT6735, al,
														internalKeywords: "ZTEVoyageBladeA611"),
									 new DeviceProfile("ZTE", "Voyage Blade A610", MediatekChipVersion.MT6735, al,
														internalKeywords: "ZTEVoyageBladeA610")
								 };

				// Add generic devices that are not in the list above for each unique chip we have an acquisition selector for.
				var allMTKChips = GetChipVersions().ToList();
				// Collects every chip version named in the table, the Generic entry included.
				// NotSupported is dropped because it marks entries that have no chip rather than
				// naming one, so it must not keep any chip out of the fallback step. A chip used
				// by many devices, such as MT6739, simply appears many times here.
				var allMTKChipsInKeywords = allDevices.Select(o => o.ChipVersion)
													  .Where(o => o != MediatekChipVersion.NotSupported).ToList();
				// Except keeps the chip versions from GetChipVersions that no table entry uses,
				// with duplicates removed. For example, MT6580 appears on the "Doogee X70" and
				// "Wiko Sunny" entries, so it gets no fallback. Generic is also left out, because
				// the first table entry already uses it. The query is lazy and runs when AddRange
				// walks it.
				var allMTKChipsWithoutDeviceDBEntry =
					allMTKChips.Except(allMTKChipsInKeywords);
				// Adds one entry per remaining chip, after all hand-written entries. The vendor is
				// "Mediatek" and the model is the enum member's name followed by " chip", built
				// with ToString through interpolation. Each gets only the plain MTK acquisition
				// set. Unlike the table's first entry, these do not set ShowDummyDevice.
				allDevices.AddRange(
									allMTKChipsWithoutDeviceDBEntry.Select(
																		   mtkc =>
																			   new DeviceProfile($"Mediatek", $"{mtkc} chip", mtkc, atl))
								   );

				// The cache is assigned only after the list is complete. A build that throws
				// therefore leaves the cache null instead of half filled, and no other thread can
				// see the list while it is still being built.
				_mediatekDevices = allDevices;
			}
		}

		// A new instance is made on every call. Only the device list is shared, so replacing one
		// instance's list through SetDevices does not affect the others.
		var catalog = new MediatekDeviceCatalog();
		// Hands over the cached reference, not a copy. Reading the static outside the lock is safe
		// here, because releasing the lock above made the completed assignment visible to this
		// thread.
		catalog.SetDevices(_mediatekDevices);
		// The returned catalog is ready for GetDevices, and its list includes both the
		// hand-written profiles and the fallback chip profiles.
		return catalog;
	}
}
