/*
 * A base for dialog results that records success, the nested returned results and the sending
 * instance's Guid, all fixed at construction.
 */
using EvidenceCenter.ViewDataProvider.Results;
using System;
using System.Collections.Generic;

namespace Base.ViewDataProvider.Results
{
	public abstract class DialogResultBase : IReturnedResult
	{
		private readonly bool _dialogSuccessful;
		private readonly Guid _senderInstanceGuid;
		private readonly IReadOnlyCollection<IReturnedResult> _result;
		public bool DialogSuccessful
		{
			get
			{
				return _dialogSuccessful;
			}
		}
		public Guid SenderInstanceGuid
		{
			get
			{
				return _senderInstanceGuid;
			}
		}
		public IReadOnlyCollection<IReturnedResult> Result
		{
			get
			{
				return _result;
			}
		}
		/// <summary>
		/// When senderInstanceGuid is left out, it defaults to Guid.Empty.
		/// </summary>
		protected DialogResultBase(bool dialogSuccessful, IReadOnlyCollection<IReturnedResult> result, Guid senderInstanceGuid = default(Guid))
		{
			_dialogSuccessful = dialogSuccessful;
			_result = result;
			_senderInstanceGuid = senderInstanceGuid;
		}
		/// <summary>
		/// Success depends only on whether a navigation result exists: a null result gives
		/// DialogSuccessful false and a null Result, while any non-null result gives true and that
		/// result's Results collection.
		/// </summary>
		protected DialogResultBase(NavigationResult result, Guid senderInstanceGuid = default(Guid))
		{
			_dialogSuccessful = (result != null);
			_result = result?.Results;
			_senderInstanceGuid = senderInstanceGuid;
		}
	}
}
