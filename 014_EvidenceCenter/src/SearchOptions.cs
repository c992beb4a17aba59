/*
 * Protobuf-serializable saved search settings holding the search type, free text, predefined
 * search kinds, created and updated times, profile ids and a request id, each bound to a fixed
 * field number. It extends BaseWindowOptions by passing an isDefault flag to its constructor, and
 * exposes its values through ISearchRequest2.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base.UI.Options;
using ProtoBuf;

namespace EvidenceCenter.PersistentOptions
{
	[ProtoContract]
	public sealed class SearchOptions : BaseWindowOptions, ISearchRequest2
	{
		/// <summary>
		/// Tagged on the backing field rather than the property. Numbers 1 to 7 are the wire
		/// contract, so renumbering or reusing one breaks reading of data stored earlier.
		/// </summary>
		[ProtoMember(1, Name = "SearchType")]
		int searchType;
		string text;
		List<PredefinedSearchEnum> predefinedSearchTypes;
		DateTime createdTime;
		DateTime updatedTime;
		List<int> profileIdList;
		int requestId;

		public int SearchType { get => searchType; set => searchType = value; }

		/// <summary>
		/// A plain new instance is treated as not default.
		/// </summary>
		public SearchOptions() : this(false)
		{
		}

		public SearchOptions(bool isDefault) : base(isDefault)
		{
		}

		[ProtoMember(2, Name = "Text")]
		public string Text { get => text; set => text = value; }
		[ProtoMember(3, Name = "PredefinedSearchTypes")]
		public List<PredefinedSearchEnum> PredefinedSearchTypes { get => predefinedSearchTypes; set => predefinedSearchTypes = value; }
		[ProtoMember(4, Name = "CreatedTime")]
		public DateTime CreatedTime { get => createdTime; set => createdTime = value; }
		[ProtoMember(5, Name = "UpdatedTime")]
		public DateTime UpdatedTime { get => updatedTime; set => updatedTime = value; }
		[ProtoMember(6, Name = "ProfileIdList")]
		public List<int> ProfileIdList { get => profileIdList; set => profileIdList = value; }
		[ProtoMember(7, Name = "RequestId")]
		public int RequestId { get => requestId; set => requestId = value; }
	}
}
