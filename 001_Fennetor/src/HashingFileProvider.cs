/*
 * Hashes each file handed to the provider with the algorithm fixed at construction and asks
 * FileHashAnalyzer for a matching known hash set. Only matching files yield an entry, which wraps
 * a hash-set profile keyed by the file's full path. The nested profile always reports that it
 * exists on disk. On delete it removes its DbFile rows, and it saves itself before running the
 * base history save.
 */
using System;
using System.Collections.Generic;

using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.Base;

using Fennetor.Core.Analyzers;
using Fennetor.Core.Logging;
using Fennetor.IO.Hash;
using Fennetor.IO;

internal sealed class HashingFileProvider : NonFolderProfileBase
{
	readonly IReadOnlyList<IHashSetDescriptor> hashSets;
	readonly HashAlgorithmType algorithm;

	public HashingFileProvider(IReadOnlyList<IHashSetDescriptor> knownHashSets, HashAlgorithmType hashAlgorithm)
	{
		hashSets = knownHashSets;
		algorithm = hashAlgorithm;
	}

	public override IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume context, DirectoryInfo sourceDir, FileInfo curFile, IList<string> curNodeList,
        int curDepth, IList<IProfile> currentParsingProfiles, ITaskLogger options)
	{
		// Because this is an iterator, the hash is computed only once the caller starts
		// enumerating, not when the method is called.
		FileHashInfo fileHash = FileHashAnalyzer.ComputeFileHash(curFile, algorithm, (IBasicLogger)options);
		IHashSetDescriptor hashSet = FileHashAnalyzer.FindMatchingHashSet(hashSets, fileHash, algorithm);
		// A null descriptor means no known set matched, so the file yields no entry at all.
		if (hashSet == null)
			yield break;

		Profile profile = new HashSetProfile(curFile.FullName);
		yield return new FileHashEntry(profile, fileHash, hashSet);
	}

    private class HashSetProfile : FileProfileBase<DbFile>
    {
        [Obsolete("Used only by ORM")]
        internal HashSetProfile()
        {
        }

        /// <summary>
        /// The path serves as both of the base constructor's path arguments, and no search strategy
        /// is attached.
        /// </summary>
        public HashSetProfile(string path) : base((IProfileSearchStrategy)null, path, path)
        {
        }

        public override HistoryType HistoryType => HistoryType.Hashes;
        public override int ProfileTypeId => 35;
        public override bool ExistsOnDisk()
        {
            return true;
        }

        public override void BeforeDelete()
        {
            base.BeforeDelete();
            // This runs after the base cleanup and removes every DbFile row whose ProfileId equals
            // this profile's Id.
            ModelHelper.DeleteWhere("DbFile", SqlExpression.Equal("ProfileId", Id, null));
        }

        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            // Progress is reported at 0 and at 100 around the profile's own Save, and only then
            // does the base history save run.
            ReportProgress(taskProgressHolder, "SavingData", 0);
            base.Save();
            ReportProgress(taskProgressHolder, "SavingData", 100);
            base.SaveHistory(taskProgressHolder);
        }
    }
}
