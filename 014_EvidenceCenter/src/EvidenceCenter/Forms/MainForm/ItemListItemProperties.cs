/*
 * Wraps an item's display text, its property object and the data for its hex view, and gives
 * native visualizers shortcuts into that data. If no hex data is passed, the three-argument
 * constructor asks the GUI's ItemPropertiesDataProvider to derive it from the properties. The
 * other constructors chain into that one, and only the four-argument constructor stores a database
 * file for CreateFileInfo.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.FileBrowser;
using EvidenceCenter.Ui.Interface;


namespace EvidenceCenter.Forms.MainForm
{
	public class ItemListItemProperties : IItemProperties
	{
		private readonly IDbFile _dbFile;

		public ItemListItemProperties(IDataItemProperties props) : this(string.Empty, props, null)
		{
		}

		public ItemListItemProperties(string text, IDataItemProperties props, IStreamableData dataForHexView, IDbFile dbFile)
			: this(text, props, dataForHexView)
		{
			_dbFile = dbFile;
		}

		public ItemListItemProperties(string text, IDataItemProperties props, IStreamableData dataForHexView = null)
		{
			this.text = text;
			this.props = props;
			// Passing null triggers the provider lookup, so callers cannot force an empty hex
			// view. Every member below copes with a null result.
			this.dataForHexView = dataForHexView ?? EvidenceCenterGui.Me.ItemPropertiesDataProvider.GetDataForHexView(props);
		}

		/// <summary>
		/// Returns null unless the four-argument constructor was given a database file.
		/// </summary>
		public virtual FileInfo CreateFileInfo() => _dbFile?.CreateFileInfo();


		public static IItemProperties FromMasterDetailEntity(IEnumerable<object> items, IMasterDetailEntity masterDetailEntity)
		{
			if (masterDetailEntity == null) return null;

			// Only the first item is used; an empty sequence passes an empty one to
			// GetDetailItemProperties.
			return masterDetailEntity.GetDetailItemProperties(items.Take(1));
		}
		
		private readonly string text;
		public string Text => text;
		
		private readonly object props;
		public object Properties => props;

		private readonly IStreamableData dataForHexView;
		public IStreamableData DataForHexView => dataForHexView;

		/// <summary>
		/// False when there is no hex data, and also when its original stream is not ready.
		/// </summary>
		public bool HasHexData => DataForHexView?.OriginalStreamReady == true;

		public FileStream GetFileStreamForNativeVisualizer() => DataForHexView?.OpenFileRead();
		public string FileName => DataForHexView?.FileName;
		/// <summary>
		/// Falls back to None when there is no hex data.
		/// </summary>
		public NativelyVisualizableFileType FileType => DataForHexView?.FileType ?? NativelyVisualizableFileType.None;
	}
}
