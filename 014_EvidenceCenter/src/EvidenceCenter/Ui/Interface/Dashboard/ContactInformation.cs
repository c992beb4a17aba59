/*
 * Wraps one dashboard contact and its statistics for display. It adds an avatar and text built
 * from functions supplied by an IContactPropertiesLoader. Each function maps the contact and its
 * statistics to a (label, value) pair, and pairs with blank values are left out of the output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
	public class ContactInformation
	{
		public readonly IDashboardContact Contact;
		public readonly ContactStatistic ContactStatistics;
		private readonly Func<IDashboardContact, ContactStatistic, Tuple<string, string>>[] showingExtraContactProperties;
		private readonly Func<IDashboardContact, ContactStatistic, Tuple<string, string>>[] contactPropertiesExtractors;

		public ContactInformation(IDashboardContact contact,
			ContactStatistic contactStatistics,
			Func<Size, Image> avatarGetter,
			Size contactElementItemSize,
			IContactPropertiesLoader propertyLoader)
		{
			Contact = contact;
			ContactStatistics = contactStatistics;
			// The avatar is square and two pixels shorter than the item height. For example, a
			// height of 40 requests a 38 by 38 image.
			var size = contactElementItemSize.Height - 2;
			Avatar = avatarGetter(new Size(size, size));
			// ToArray copies the functions once here, so this object keeps using the functions
			// that existed at construction.
			showingExtraContactProperties = propertyLoader.ExtraPropertyGetters.ToArray();
			contactPropertiesExtractors = propertyLoader.PropertyExtractors.ToArray();
		}

		public Image Avatar { get; }
		public string Uin => Contact.Uin;
		public int ConnectionsCount => ContactStatistics.FromArtifactCount;
		/// <summary>
		/// Yields only the values. The functions run again each time the sequence is enumerated.
		/// </summary>
		public IEnumerable<string> ExtraProperties => showingExtraContactProperties.Select(func => func(Contact, ContactStatistics)).Select(tuple => tuple.Item2).Where(value => !string.IsNullOrWhiteSpace(value));
		/// <summary>
		/// Builds one "label: value" line per non-blank pair and joins the lines with newlines.
		/// </summary>
		public string FormatDetailContactInformationForToolTip() => string.Join(Environment.NewLine, contactPropertiesExtractors.Select(func => func(Contact, ContactStatistics)).Where(tuple => !string.IsNullOrWhiteSpace(tuple.Item2)).Select(tuple => tuple.Item1 + ": " + tuple.Item2));
	}
}
