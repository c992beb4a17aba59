/*
 * Builds and manages hash set descriptors. CreateHashSet sizes the folder layout from the source
 * path, makes the label unique against the descriptors LoadItems returns, and hands the descriptor
 * back. PrepareItem then builds the folder tree at a storage path resolved from the label.
 * ProcessItems clears each item's folder before removing the descriptors. UpdateItems and
 * LoadItems pass straight through to HashSetDescriptor's static methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Fennetor.Core.Logging;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Model;
using EvidenceCenter.DataModel.Hash;

public class HashSetManager : ScanServiceBase
{
	private readonly IBasicLogger Logger;

	#region Constructors

	public HashSetManager( IBasicLogger _Logger )
	{
		Logger = _Logger;
	}

	#endregion

	#region Private methods

	private void AddHashData( string _Path, int _FilesInFolder, int _FoldersCount )
	{
		ExceptionHelper.SafeLoggedHandler( Logger,
			() => BinaryFolderTree.BuildFolderTree( _Path, _FilesInFolder, _FoldersCount ), null, null, false );
	}

	private static bool IsFolder( string _Path )
	{
		return File.GetAttributes( _Path ).HasFlag( FileAttributes.Directory );
	}

	private static void ClearFolder( string _Path )
	{
		BinaryFolderTree.ClearDirectory( _Path );
	}

	#endregion

	#region Methods

	public IHashSetDescriptor CreateHashSet( string _Path, string _Name, HashSetDescriptorType _Type,
		bool _IsAutoDetection )
	{
		var d = new HashSetDescriptor
		{
			Path = _Path,
			Label = _Name,
			Date = DateTime.Now,
			Type = _Type
		};
		// Sizing runs first, so PrefixLength, FilesInFolder and FoldersCount are already set when
		// the label check runs.
		AddDefaultHashData( d, _IsAutoDetection );
		AddDescriptor( d );

		return d;
	}

	public bool IsFolderEmpty( string _Path )
	{
		using( var resource = ArtifactPathHelper.CreateProvider( _Path ) )
		{
			return !resource.IsAttached();
		}
	}

	public void ProcessItem( IHashSetDescriptor _Item )
	{
		string path = _Item.Path;
		// A directory path returns at once; only non-directory paths reach Attach.
		if( IsFolder( path ) )
			return;

		using( var resource = ArtifactPathHelper.CreateProvider( path ) )
		{
			resource.Attach( _Item );
		}
	}

	public IHashSetDescriptor PrepareItem( IHashSetDescriptor _Item )
	{
		if( _Item == null )
			return null;

		return ExceptionHelper.SafeLoggedHandler<IHashSetDescriptor>( Logger, () =>
		{
			string label = _Item.Label;
			string folder = HashSetDescriptor.ResolveStoragePath( label );
			// If the folder already exists, null is returned and no tree is built, the same result
			// as a null item.
			if( Directory.Exists( folder ) )
				return null;

			AddHashData( folder, _Item.FilesInFolder, _Item.FoldersCount );
			// The plain label is stored here, not the resolved folder path.
			_Item.WelrafenHashSetDbPath = label;
			return _Item;
		}, null, null, null );
	}

	public void ProcessItems( IReadOnlyList<IHashSetDescriptor> _Items )
	{
		if( _Items == null || _Items.Count == 0 )
			return;

		// Each folder is cleared before any descriptor is removed.
		foreach( var item in _Items )
			Base.Ui.WPF.SafeExecutor.Execute( () => ClearFolder( item.WelrafenHashSetDbFullPath ), null, null );

		HashSetDescriptor.RemoveDescriptors( _Items );
	}

	private void AddDescriptor( IHashSetDescriptor _Descriptor )
	{
		IReadOnlyList<IHashSetDescriptor> old = LoadItems();
		int i = 1;
		var original = _Descriptor.Label;
		// The comparison is ordinal and case-sensitive. With "Set" and "Set2" already loaded,
		// "Set" becomes "Set2", then "Set3", because the counter starts at 1 and is incremented
		// before its first use.
		while (old.Any(_X => string.Equals(_X.Label, _Descriptor.Label)))
		{
			i++;
			_Descriptor.Label = original+i;
		}
	}

	private static long GetFilesCount( string _Path )
	{
		if( string.IsNullOrEmpty( _Path ) )
			return 0;

		if( Utils.IsPathVirtual( _Path ) )
			return 0;

		var d = DirectoryInfoModel.Create(_Path, 0, 0);

			// A null model gives a count of 0.
			using( d )
				return d == null ? 0 : d.TotalNumberOfFiles();
	}

	private static long GetSizeInMegabytes( string _Path )
	{
		if( string.IsNullOrEmpty( _Path ) )
			return 0;

		try
		{
			// Shifting right by 20 divides by 1,048,576 and truncates, so a 5.9 MB file gives 5.
			// Any exception gives 0.
			long size = new FileInfo( _Path ).Length >> 20;
			return size;
		}
		catch
		{
			// ignored
		}

		return 0;
	}

	private void AddDefaultHashData( HashSetDescriptor _Descriptor, bool _IsAutoDetection )
	{
		int collision;
		int maxPerDir;

		const long tenMillion = 10000000;
		const long tenThousand = 10000;
		const long hundred = 100;
		const long five = 5;

		var path = _Descriptor.Path;

		// Without auto-detection, the cut-offs are file counts of 10,000 and 10,000,000. With it,
		// they are sizes of 5 and 100 MB.
		if( !_IsAutoDetection )
		{
			long count = GetFilesCount( path );

			if( count > tenMillion )
			{
				collision = 4;
				maxPerDir = 64;
			}
			else if( count > tenThousand )
			{
				collision = 3;
				maxPerDir = 32;
			}
			else
			{
				collision = 3;
				maxPerDir = 4;
			}
		}
		else
		{
			long size = GetSizeInMegabytes( path );

			if( size > hundred )
			{
				collision = 4;
				maxPerDir = 64;
			}
			else if( size > five )
			{
				collision = 3;
				maxPerDir = 32;
			}
			else
			{
				collision = 3;
				maxPerDir = 4;
			}
		}

		// For example, collision 3 with 32 folders gives 16^3 / 32 = 4096 / 32 = 128. Collision 4
		// with 64 folders and collision 3 with 4 folders both give 1024.
		int filesInDir = (int)( Math.Pow( 16, collision ) / maxPerDir );

		_Descriptor.PrefixLength = collision;
		_Descriptor.FilesInFolder = filesInDir;
		_Descriptor.FoldersCount = maxPerDir;
	}

	public void UpdateItems( IReadOnlyList<IHashSetDescriptor> _Items )
	{
		HashSetDescriptor.AddDescriptors( _Items );
	}

	public IReadOnlyList<IHashSetDescriptor> LoadItems()
	{
		return HashSetDescriptor.GetAllDescriptors();
	}

	#endregion
}
