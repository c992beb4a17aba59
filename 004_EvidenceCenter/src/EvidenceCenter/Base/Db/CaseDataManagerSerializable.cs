/*
 * Holds three protobuf-serialized strings for a case database, tagged 1 to 3; TransientNote has no
 * ProtoMember tag and is never written.
 */
using System;
using ProtoBuf;
namespace EvidenceCenter.Base.Db
{
	[ProtoContract]
	public sealed class CaseDataManagerSerializable
	{
		[ProtoMember(1, Name = "MutexName")]
		public string MutexName = null;

		[ProtoMember(2, Name = "DbPath")]
		public string DbPath = null;

		[ProtoMember(3, Name = "CaseFolder")]
		public string CaseFolder = null;

		[NonSerialized]
		internal string TransientNote = null;
	}
}
