/*
 * Recognizes Evernote data files on a volume and yields application profiles for them.
 * LoadProfiles compares each file's name with transformed names and, for the matching branch,
 * takes the account name from the file's folder, from that folder's parent, or from the parent
 * when a matching sibling folder holds no matching database. Each profile carries the volume's Id,
 * the file's full path and the account name, given twice, all resolved through GetAccountName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class EvernoteProfileFinder : TypedProfileBase<ApplicationProfile>
{
	/// <summary>
	/// A new instance with the same fixed numbers is built on each read.
	/// </summary>
	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 1,
				Revision = 0,
				Version = 1
			};
		}
	}

	/// <summary>
	/// Lazily yields at most one profile per file: the branches are tested in order, the first
	/// matching name wins, and a file matching none yields nothing.
	/// </summary>
	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directoryInfo, FileInfo fileInfo, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		IKeyAbstraction idKey = context;
		int id = idKey.Id;
		string fileName = fileInfo.Name;
		string fullName = fileInfo.FullName;
		if (NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 14)))
		{
			// With no containing folder, the account name falls back to an empty string.
			string text = this.GetAccountName((directoryInfo != null) ? directoryInfo.Name : null);
			yield return new ApplicationProfile(this.ProfileType, this, fullName, text, id, text, false);
		}
		else if (NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 14)))
		{
			using (DirectoryInfo parent = (directoryInfo != null) ? directoryInfo.Parent : null)
			{
				string text2 = this.GetAccountName((parent != null) ? parent.Name : null);
				yield return new ApplicationProfile(this.ProfileType, this, fullName, text2, id, text2, false);
			}
		}
		else if (NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 14)))
		{
			using (DirectoryInfo parent2 = directoryInfo.Parent)
			{
				using (DirectoryInfo subDirectory = (parent2 != null) ? parent2.GetDirectories(ProfileHelper.TransformText("", 14)).FirstOrDefault<DirectoryInfo>() : null)
				{
					using (FileInfo database = (subDirectory != null) ? subDirectory.GetFiles(ProfileHelper.TransformText("", 14)).FirstOrDefault<FileInfo>() : null)
					{
						// A profile is yielded only when the parent has no matching subfolder or
						// that subfolder has no matching file, so finding the database suppresses
						// this profile.
						if (database == null)
						{
							string text3 = this.GetAccountName((parent2 != null) ? parent2.Name : null);
							yield return new ApplicationProfile(this.ProfileType, this, fullName, text3, id, text3, false);
						}
					}
				}
			}
		}
		yield break;
	}

	private ApplicationType ProfileType
	{
		get
		{
			return ApplicationType.Evernote;
		}
	}

	private const string LocalNoteStoreFolder = "localNoteStore";

	private const string Evernote7Database = "Evernote7.sqlite";

	private const string LocalNoteStoreDatabase = "LocalNoteStore.sqlite";

	private const string CoreMessageStoreDatabase = "CoreMessageStore.sqlite";

	/// <summary>
	/// Holds the account name from the latest call and is excluded from serialization.
	/// </summary>
	[NonSerialized]
	private string profileName;

	/// <summary>The account's name is the name of the folder that holds its database.</summary>
	private string GetAccountName(string folderName)
	{
		// Null becomes an empty string, and each call overwrites the stored name.
		profileName = folderName ?? string.Empty;
		return profileName;
	}
}
