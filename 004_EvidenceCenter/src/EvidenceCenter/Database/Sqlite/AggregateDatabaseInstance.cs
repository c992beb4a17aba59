/*
 * Defines the SQLite database for the Aggregate group: a fixed file name, the aggregate SQL
 * subfolder and the ordered list of scripts that create and then upgrade its schema. Everything
 * else comes from SqliteDatabaseInstance, which receives the source through the second
 * constructor.
 */
using System;
namespace EvidenceCenter.Database.Sqlite
{
	[ProtoBuf.ProtoContractAttribute]
	public sealed class AggregateDatabaseInstance : SqliteDatabaseInstance
	{
		/// <summary>
		/// Order matters: createdb.sql comes first, and each upgrade's target version is the next
		/// script's source version. A new script therefore belongs at the end and must start from
		/// the last target. The array is built for each instance and is not a ProtoBuf member.
		/// </summary>
		private readonly UpgradeScript[] scripts = new UpgradeScript[]
		{
			new UpgradeScript("createdb.sql", false),
			new UpgradeScript("Upgrade__7_5_1542_0__7_6_1642_0.sql", false),
			new UpgradeScript("Upgrade__7_6_1642_0__7_6_1645_0.sql", false),
			new UpgradeScript("Upgrade__7_6_1645_0__8_3_1845_0.sql", false),
			new UpgradeScript("Upgrade__8_3_1845_0__8_3_1847_0.sql", false),
			new UpgradeScript("Upgrade__8_3_1847_0__8_5_2224_0.sql", false),
			new UpgradeScript("Upgrade__8_5_2224_0__8_6_2274_0.sql", false),
			new UpgradeScript("Upgrade__8_6_2274_0__9_1_2589_0.sql", false),
			new UpgradeScript("Upgrade__9_1_2589_0__9_2_2614_0.sql", false),
			new UpgradeScript("Upgrade__9_2_2614_0__9_5_3415_0.sql", false),
			new UpgradeScript("Upgrade__9_5_3415_0__9_5_3416_0.sql", false),
			new UpgradeScript("Upgrade__9_5_3416_0__9_7_3970_0.sql", false),
			new UpgradeScript("Upgrade__9_7_3970_0__10_0_4595_0.sql", false),
			new UpgradeScript("Upgrade__10_0_4595_0__10_0_4765_0.sql", false),
			new UpgradeScript("Upgrade__10_0_4765_0__10_0_5248_0.sql", false),
			new UpgradeScript("Upgrade__10_0_5248_0__10_0_5352_0.sql", false),
			new UpgradeScript("Upgrade__10_0_5352_0__10_0_5873_0.sql", false),
			new UpgradeScript("Upgrade__10_0_5873_0__10_0_5883_0.sql", false),
			new UpgradeScript("Upgrade__10_0_5883_0__10_0_5929_0.sql", false),
			new UpgradeScript("Upgrade__10_0_5929_0__10_12_9724_0.sql", false),
			new UpgradeScript("Upgrade__10_12_9724_0__10_14_10987_0.sql", false),
			new UpgradeScript("Upgrade__10_14_10987_0__10_15_12691_0.sql", false),
			new UpgradeScript("Upgrade__10_15_12691_0__10_15_12801_0.sql", false),
			new UpgradeScript("Upgrade__10_15_12801_0__10_17_12911_0.sql", false),
			new UpgradeScript("Upgrade__10_17_12911_0__20_0_13369_0.sql", false),
			new UpgradeScript("Upgrade__20_0_13369_0__20_0_13590_0.sql", false)
		};
		[NonSerialized]
		internal string tag;
		public override string Name
		{
			get
			{
				// The file name is a constant and does not depend on the source.
				return "aggregatedata.db";
			}
		}
		public override DbGroup DbGroup
		{
			get
			{
				return DbGroup.Aggregate;
			}
		}
		protected override string SqlSubFolder
		{
			get
			{
				return "aggregate";
			}
		}
		/// <summary>
		/// Returns the field array itself, not a copy, so changes made by a caller affect this
		/// instance.
		/// </summary>
		public override UpgradeScript[] DbCreationScripts
		{
			get
			{
				return this.scripts;
			}
		}
		public AggregateDatabaseInstance()
		{
		}
		public AggregateDatabaseInstance(IReadOnlySource source)
			: base(source)
		{
		}
	}
}
