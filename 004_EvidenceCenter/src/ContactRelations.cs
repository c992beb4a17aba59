/*
 * Turns the connection records of an ActivityBuilder into ContactEdge objects that link two
 * contacts. LoadPairStatistics scores each connection with ScoreCalculator against the
 * ConversationList entry matched to its from id. MergeSymmetric then gives both directions of a
 * pair one averaged score. BuildPairs resolves both ids of each positive-scored pair to contacts,
 * loading unknown ones into the shared list, and only traces pairs it cannot resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;

/// <summary>
/// Builds relations between contacts from the collected connection statistics
/// </summary>
/// <typeparam name="T"></typeparam>
public sealed class ContactRelations<T>
	where T:EvidenceCenter.Base.Entities.IContactConnection
{
	/// <summary>
	/// RetrieveContact appends loaded contacts to this same list object, so the caller's list grows
	/// as well.
	/// </summary>
	private readonly IList<IContact> _contacts;
	private readonly ActivityBuilder<T> _connectionController;

	private ITaskLogger Logger => AppServices.ArchiveStore;

	/// <summary>
	/// Constructor for manual creation
	/// </summary>
	public ContactRelations(IList<IContact> contacts, ActivityBuilder<T> connectionController)
	{
		_contacts = contacts;
		_connectionController=connectionController;	
	}

	///<summary>
	/// Retrieves the contact with the given id, loading and caching it when it is not known yet
	///</summary>
	private IContact RetrieveContact(Int32 id)
	{
		// On a cache miss the contact is loaded through the primary filter's model helper. A found
		// contact is cached, but a missing id is loaded again on every request.
		var result = _contacts.FirstOrDefault(item => item.Id == id);
		if (result == null)
		{
			Logger.Trace("Going to load contact with Id: {0}", id);
			result = AppServices.GetPrimaryFilter().ModelHelper.FindById<Contact>(id, null);
			if (result != null)
				_contacts.Add(result);
			else
				Logger.Trace("Seems data is corrupted. Contact with Id {0} is not found", id);
		}
		return result;
	}

	/// <summary>
	/// Builds the contact edges from the pair statistics
	/// </summary>
	public IList<ContactEdge> BuildPairs()
	{
		var result= new List<ContactEdge>();
		// A null or empty contact list yields no edges and loads no statistics.
		if (_contacts == null || !_contacts.Any())
			return result;

		foreach (var pair in LoadPairStatistics())
		{
			// Add already dropped zero scores, so this check only filters out negative ones.
			if (pair.Slot <= 0)
				continue;

			var contactFrom = RetrieveContact(pair.Id);
			var contactTo = RetrieveContact(pair.Index);
			if (contactFrom != null && contactTo != null)
			{
				result.Add(new ContactEdge(contactFrom, contactTo, pair));
				continue;
			}

			if (contactFrom == null)
				Logger.Trace("'From' contact with Id: {0} cannot be found", pair.Id);

			if (contactTo == null)
				Logger.Trace("'To' contact with Id: {0} cannot be found", pair.Index);
		}
		return result;
	}

	private ContactStatistics FindStatistics(Int32 id)
	{
		// The connection's from id is compared with GetMessageCount and the first match wins. Null
		// makes LoadPairStatistics skip the connection.
		return _connectionController.ConversationList.FirstOrDefault(item => item.GetMessageCount() == id);
	}

	/// <summary>
	/// Calculates the score of every known connection
	/// </summary>
	private PairStatisticsCollection LoadPairStatistics()
	{
		if (!_contacts.Any())
			return new PairStatisticsCollection();

		var pairs = new PairStatisticsCollection();
		foreach (var connection in _connectionController.ConnectionList)
		{
			int fromId = connection.GetContactCount();
			int toId = connection.GetConnectedCount();
			var statistics = FindStatistics(fromId);
			if (statistics == null)
			{
				Logger.Trace("The contact with Id {0} does not have stored statistics", fromId);
				continue;
			}

			int score = ScoreCalculator.Calculate(statistics, connection);
			var pair = new KeyDescriptor(fromId, toId, score);
			pair.Data = connection;
			pair.Abstraction = connection.GetKeyType();
			pairs.Add(pair);
		}
		return MergeSymmetric(pairs);
	}

	/// <summary>
	/// Makes both directions of every pair carry the same averaged score
	/// </summary>
	private static PairStatisticsCollection MergeSymmetric(PairStatisticsCollection source)
	{
		var result = new PairStatisticsCollection();
		foreach (var pair in source)
		{
			int fromId = pair.Id;
			int toId = pair.Index;
			// The reverse direction was written while its partner was processed, so each unordered
			// pair is merged once.
			if (result.Contains(fromId, toId))
				continue;

			int forwardScore = pair.Slot;
			// A missing reverse comes back as a fresh zero-score descriptor, which halves the
			// forward score. For example, 20 alone gives 10, while 20 and 14 give 17 by integer
			// division. A score of 1 with no reverse gives 0, which makes Add drop both
			// directions.
			var reverse = source[toId, fromId];
			if (reverse.Data == null)
				reverse.Data = pair.Data;

			int score = (forwardScore + reverse.Slot) / 2;
			var forward = new KeyDescriptor(fromId, toId, score);
			forward.Data = pair.Data;
			forward.Abstraction = pair.Abstraction;
			result.Add(forward);

			var backward = new KeyDescriptor(toId, fromId, score);
			backward.Data = reverse.Data;
			backward.Abstraction = pair.Abstraction;
			result.Add(backward);
		}
		return result;
	}
}
