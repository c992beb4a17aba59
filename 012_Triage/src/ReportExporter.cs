/*
 * Writes a forensic-style export as report files plus copied attachments and thumbnails into
 * either a plain folder or a zip archive, depending on the finish options. Callers open one report
 * file at a time with OpenReportWriter, which closes the previous one through End. Each opened
 * file is recorded in an ItemCollector so that RunReport can build an index section and GetItems
 * can return rows grouped by source table. File copies and thumbnails go into per-name subfolders
 * of the current report folder; their returned paths are made relative to the most recently opened
 * report file. Thumbnail failures fall back to one shared placeholder image, and
 * LogThumbnailFailures reports them at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using EvidenceCenter.Base;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Tasks.Export.Properties;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using Fennetor.Core.Logging;
using Fennetor.Ui.ViewDataProvider;
using Path = Fennetor.IO.Path;

public sealed class ReportExporter : IDisposable
{
	/// <summary>
	/// One group of index rows that share the same source table.
	/// </summary>
	public class ReportItem
	{
		/// <summary>
		/// Таблица, или null - для не табличных файлов
		/// </summary>
		public readonly ITable Table;

		/// <summary>
		/// Each tuple is (original path or description, report file path, copied path or extra
		/// info), built by ItemCollector.GetInfo in the order the files were opened.
		/// </summary>
		public readonly List<Tuple<string, string, string>> Rows;

		public ReportItem(ITable table, List<Tuple<string, string, string>> rows)
		{
			Table = table;
			Rows = rows;
		}
	}

	/// <summary>
	/// Records opened report files by position, so that rows can later be grouped into runs that
	/// start wherever a table was registered.
	/// </summary>
	private class ItemCollector
	{
		private readonly List<string> names = new List<string>();

		/// <summary>
		/// Keyed by the row's index in names; only rows opened with a table get an entry, and each
		/// one starts a new group in EnumerateItems.
		/// </summary>
		private readonly Dictionary<int, ITable> tables = new Dictionary<int, ITable>();

		private readonly Dictionary<int, string> copiedPaths = new Dictionary<int, string>();

		private readonly Dictionary<string, string> originalPaths = new Dictionary<string, string>();

		public List<string> Names => names;

		/// <summary>
		/// With a non-empty originalPath, that value becomes the row's first field and the label
		/// becomes its third. Without one, the label itself is stored as the first field and
		/// copiedPath, if not null, becomes the third. Index is taken before Names.Add, so it
		/// equals the new row's position.
		/// </summary>
		public void AddItem(string label, string name, string originalPath, ITable table, string copiedPath = null)
		{
			int index = Names.Count;
			if (table != null)
			{
				tables.Add(index, table);
			}
			Names.Add(name);
			if (!string.IsNullOrEmpty(originalPath))
			{
				originalPaths[name] = originalPath;
				copiedPaths.Add(index, label);
				return;
			}
			originalPaths[name] = label;
			if (copiedPath != null)
			{
				copiedPaths.Add(index, copiedPath);
			}
		}

		/// <summary>
		/// Missing entries give an empty first field and a null third field.
		/// </summary>
		private Tuple<string, string, string> GetInfo(int rowId)
		{
			string key = Names[rowId];
			originalPaths.TryGetValue(key, out var value);
			copiedPaths.TryGetValue(rowId, out var value2);
			return new Tuple<string, string, string>(value ?? string.Empty, key, value2);
		}

		/// <summary>
		/// Splits the rows into consecutive runs, starting a new run at each index that has a
		/// table. Example: four rows with tables at 0 and 2 give two items, rows 0–1 with the first
		/// table and rows 2–3 with the second. With a table only at 2, rows 0–1 come out with a
		/// null table.
		/// </summary>
		public IEnumerable<ReportItem> EnumerateItems()
		{
			if (Names.Count == 0)
			{
				yield break;
			}
			List<Tuple<string, string, string>> list = new List<Tuple<string, string, string>>();
			ITable table = null;
			for (int i = 0; i < Names.Count; i++)
			{
				if (tables.TryGetValue(i, out ITable nextTable))
				{
					if (list.Count > 0)
					{
						// A copy is yielded because list is cleared and reused for the next run
						// right after.
						yield return new ReportItem(table, new List<Tuple<string, string, string>>(list));
						list.Clear();
					}
					table = nextTable;
				}
				list.Add(GetInfo(i));
			}
			if (list.Count > 0)
			{
				yield return new ReportItem(table, list);
			}
		}
	}

	private const string ReportDirectoryName = "report";

	/// <summary>
	/// Имя zip файла для сохранения отчета
	/// </summary>
	private const string ReportZipFileName = "report_file";

	/// <summary>
	/// Upper bound for a whole file path, including "." and the extension; CombineLimited and
	/// GetUniqueFilePath both keep within it.
	/// </summary>
	private const int MaxPathLength = 218;

	private const string DefaultAttachmentName = "Attachment";

	/// <summary>
	/// Once a files subfolder has received this many files, GetFilesFolder asks storage for a fresh
	/// folder name.
	/// </summary>
	private const int MaxFilesPerFolder = 2048;

	private const int BufferSize = 4096;

	private const string InvalidImageName = "invalid_img.png";

	/// <summary>
	/// Only this many failed thumbnail paths are kept for the final log, though all failures are
	/// counted.
	/// </summary>
	private const int MaxLoggedPaths = 100;

	private static readonly string ThumbnailExtension = ResourceLocator.Png.GetExtension();

	public static readonly ImageFormat PngFormat = ImageFormat.Png;

	private readonly DevicePropertyContext pageSource;

	private readonly ICancellableTask itemSet;

	/// <summary>
	/// Аккумулятор информации об обработанных файлах.
	/// </summary>
	private readonly TaskStatusAccumulator taskStatusAccumulator;

	private readonly TaskLogger logger;

	private readonly IExportStorage storage;

	/// <summary>
	/// Path of the report file currently open; End passes it to storage when the file is finished.
	/// </summary>
	private string currentFilePath;

	/// <summary>
	/// Поток записи в файл.
	/// </summary>
	private StreamWriter currentOutputStream;

	/// <summary>
	/// Folder that new report files and their files subfolders are placed in; RunReport resets it
	/// to OutputFolder.
	/// </summary>
	private string currentFolder;

	/// <summary>
	/// Created on the first OpenReportWriter call and compared case-insensitively. It holds paths
	/// without their extension.
	/// </summary>
	private HashSet<string> usedFileNames;

	/// <summary>
	/// Путь для выгрузки
	/// </summary>
	public readonly string OutputFolder;

	private readonly bool copyImagesToLinkedLocation;

	private readonly TargetFormatEnum attachmentsFormat;

	public readonly ExportOptions Options;

	private readonly PictureProvider pictureProvider;

	private readonly Func<IDevicePropertiesHelper> propertiesHelperProvider;

	private readonly MultiMdeColumnsOptions columnsOptions;

	/// <summary>
	/// Set by every GetFilesFolder call and read afterwards by CountFile and
	/// RegisterFailedThumbnail, so those must follow a GetFilesFolder call.
	/// </summary>
	private string currentFilesFolder;

	private string invalidImagePath;

	private int failedThumbnailCount;

	private List<string> failedThumbnailPaths;

	private Image invalidImage;

	private string reportFile;

	private readonly ItemCollector itemCollector = new ItemCollector();

	/// <summary>
	/// Key is the unresolved folder path. First holds the folder name storage currently uses for
	/// it, and Second holds how many files were written there.
	/// </summary>
	private readonly Dictionary<string, Pair<string, int>> folderCounters = new Dictionary<string, Pair<string, int>>();

	public DevicePropertyContext PageSource => pageSource;

	public ICancellableTask ItemSet => itemSet;

	public TaskStatusAccumulator TaskStatus => taskStatusAccumulator;

	public TaskLogger Logger => logger;

	/// <summary>
	/// The last entry is the path of the most recently opened report file, which
	/// CombineWithLastSegment uses as the base for relative links.
	/// </summary>
	public IReadOnlyCollection<string> PathSegments => itemCollector.Names;

	public MultiMdeColumnsOptions ColumnsOptions => columnsOptions;

	public string ReportFile
	{
		get
		{
			return reportFile;
		}
		private set
		{
			reportFile = value;
		}
	}

	/// <summary>
	/// Without DoNotCreateReportSubfolder, output goes to a "report" subfolder of the target
	/// folder, with its path length limited by FileUtils.
	/// </summary>
	public ReportExporter(DevicePropertyContext pageSource, ICancellableTask itemSet, TaskStatusAccumulator taskStatusAccumulator, TaskLogger logger, ExportOptions exportOptions, Func<IDevicePropertiesHelper> propertiesHelperProvider, Action onTempDirCreated)
	{
		this.pageSource = pageSource;
		this.itemSet = itemSet;
		this.taskStatusAccumulator = taskStatusAccumulator;
		this.logger = logger;
		this.propertiesHelperProvider = propertiesHelperProvider;
		FinishPageOptions finishPageOptions = exportOptions.FinishOptions;
		if (finishPageOptions.DoNotCreateReportSubfolder)
		{
			OutputFolder = finishPageOptions.TargetFolder;
		}
		else
		{
			string path = Path.Combine(finishPageOptions.TargetFolder, ReportDirectoryName);
			OutputFolder = FileUtils.EnsureMaxPathLength(path);
		}
		Options = exportOptions;
		if (finishPageOptions.ZipResult)
		{
			// The zip is named report_file.zip in the target folder and made unique by FileUtils,
			// while entries inside it are still addressed under OutputFolder.
			string zipPath = FileUtils.GetUniqueFilePath(finishPageOptions.TargetFolder, Path.GetFileNameWithoutExtension(ReportZipFileName) + ".zip");
			storage = new ZipArchiveWriter(zipPath, OutputFolder, null);
		}
		else
		{
			storage = new ExportWriter();
		}
		if (!Options.TargetFormat.IsFixedColumnSetFormat)
		{
			// For fixed-column formats, columnsOptions stays null.
			columnsOptions = ParseColumnsOptions(exportOptions.SelectedColumns?.SerializedColumnsOptions);
		}
		copyImagesToLinkedLocation = Options.FinishOptions.SubfoldersStructure == FinishPageOptions.SubfoldersStructureEnum.CopyImagesToLinkedLocation;
		attachmentsFormat = Options.TargetFormat.Format;
		pictureProvider = ImageDecoder.CreatePictureProvider();
		onTempDirCreated?.Invoke();
	}

	private static MultiMdeColumnsOptions ParseColumnsOptions(string json)
	{
		// The factory gives LoadWithFallback a new default options object to use as the fallback.
		return SerializationHelper.LoadWithFallback<MultiMdeColumnsOptions>(json, () => new MultiMdeColumnsOptions());
	}

	/// <summary>
	/// Returns a writer for a new report file. The writer is owned by this exporter and is flushed,
	/// stored and disposed by the next OpenReportWriter, End or Dispose call, so callers should not
	/// keep it past that.
	/// </summary>
	public StreamWriter OpenReportWriter(IReadOnlyCollection<string> tableNamePath, string name, string description, string extension, ITable srcTable, string additionalInfo = null, Encoding encoding = null)
	{
		// Finishes the previous file first, because only one writer is open at a time.
		End();
		if (usedFileNames == null)
		{
			usedFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		}
		name = NormalizeName(ref tableNamePath, name);
		string fileName = AppendQualifier(name, description);
		// Nested folders from tableNamePath are used only in CopyImagesToLinkedLocation mode;
		// otherwise the path goes into the file name through BuildFileName.
		currentFolder = storage.GetUniqueName(CombineFolder(OutputFolder, copyImagesToLinkedLocation ? tableNamePath : null));
		currentFilePath = BuildFilePath(BuildFileName(tableNamePath, fileName), extension);
		currentOutputStream = new StreamWriter(storage.OpenStream(currentFilePath), encoding ?? Encoding.UTF8, BufferSize, leaveOpen: false);
		// The item is recorded under the final file path, with name as its label and description
		// as its original-path field.
		itemCollector.AddItem(name, currentFilePath, description, srcTable, additionalInfo);
		return currentOutputStream;
	}

	public static string AppendQualifier(string name, string qualifier)
	{
		if (string.IsNullOrEmpty(qualifier))
		{
			return name;
		}
		return name + " [" + qualifier + "]";
	}

	/// <summary>
	/// Defaults an empty name, drops empty and duplicate path parts, and strips the name from the
	/// list. Example: ["Messages", "", "Chats"] with "Export" gives path [Messages, Chats]. A path
	/// that reduces to the name alone becomes null.
	/// </summary>
	private static string NormalizeName(ref IReadOnlyCollection<string> tableNamePath, string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			name = "report_file";
		}
		List<string> list = SequenceHelper.OrEmpty(tableNamePath)
			.Where(part => !string.IsNullOrEmpty(part))
			.Append(name)
			.Distinct()
			.ToList();
		int count = list.Count;
		if (count == 1)
		{
			tableNamePath = null;
		}
		else
		{
			list.RemoveAt(count - 1);
			tableNamePath = list;
		}
		return name;
	}

	/// <summary>
	/// Example: path [Messages, Chats] and "Export [2]" give "Messages Chats Export [2]" when
	/// folders are not nested.
	/// </summary>
	private string BuildFileName(IReadOnlyCollection<string> tableNamePath, string name)
	{
		if (copyImagesToLinkedLocation)
		{
			return name;
		}
		string prefix = ExportUtilities.JoinWithSeparator(tableNamePath, " ");
		if (!string.IsNullOrEmpty(prefix))
		{
			return prefix + " " + name;
		}
		return name;
	}

	private static string CombineFolder(string root, IReadOnlyCollection<string> parts)
	{
		if (parts == null)
		{
			return root;
		}
		// Each part is sanitized and has trailing whitespace removed before it becomes a folder
		// name.
		string relative = Path.Combine(parts.Select(part => ExportUtilities.SanitizeFileName(part).TrimEnd()).ToArray());
		return Path.Combine(root, relative);
	}

	private string BuildFilePath(string fileName, string extension)
	{
		string path = CombineSanitized(currentFolder, fileName, extension);
		return GetUniqueFilePath(path, extension) + "." + extension;
	}

	private static string CombineSanitized(string folder, string fileName, string extension)
	{
		string cleanName = ExportUtilities.SanitizeFileName(fileName);
		return CombineLimited(folder, cleanName, extension);
	}

	/// <summary>
	/// The limit leaves room for "." + extension. With "html", a 220-character path is cut to 213,
	/// so adding ".html" gives 218.
	/// </summary>
	private static string CombineLimited(string folder, string fileName, string extension)
	{
		int maxLength = MaxPathLength - extension.Length - 1;
		string path = Path.Combine(folder, fileName);
		if (path.Length > maxLength)
		{
			return path.Substring(0, maxLength);
		}
		return path;
	}

	/// <summary>
	/// Appends "(1)", "(2)" and so on to the base path until it is unused. If a suffix would exceed
	/// the limit, the base loses its last character and numbering restarts at 1. Example: if
	/// "…\Chats" is taken, the result is "…\Chats(1)".
	/// </summary>
	private string GetUniqueFilePath(string path, string extension)
	{
		string candidate = path;
		int maxLength = MaxPathLength - extension.Length - 1;
		int index = 1;
		while (usedFileNames.Contains(candidate))
		{
			string suffix = string.Format("({0})", index);
			if (candidate.Length + suffix.Length <= maxLength)
			{
				candidate = path + suffix;
				index++;
			}
			else
			{
				path = path.Substring(0, path.Length - 1);
				candidate = path;
				index = 1;
			}
		}
		usedFileNames.Add(candidate);
		return candidate;
	}

	/// <summary>
	/// Освобождает выделенные ресурсы.
	/// </summary>
	public void Dispose()
	{
		// The open report file is finished before storage is disposed, so its content is written
		// out while storage is still usable.
		End();
		storage.Dispose();
		invalidImage?.Dispose();
		((IDisposable)pictureProvider).Dispose();
	}

	/// <summary>
	/// Завершает выгрузку файла лога.
	/// </summary>
	private void End()
	{
		if (currentOutputStream == null)
		{
			return;
		}
		// The using statement keeps the original writer reference, so clearing the field inside it
		// still disposes the writer.
		using (currentOutputStream)
		{
			currentOutputStream.Flush();
			// Flush runs first so that buffered text reaches BaseStream before storage reads it.
			storage.WriteStream(currentOutputStream.BaseStream, currentFilePath, DateTime.Now);
			currentOutputStream = null;
		}
		// Each finished report file counts as one successful item.
		TaskStatus.SuccessItem();
	}

	public void RunReport()
	{
		if (HasItems())
		{
			// The index is written at the output root instead of the last report's subfolder.
			currentFolder = OutputFolder;
			((ExportSessionBase)new GroupedReportSection("index", propertiesHelperProvider())).Export(new EntityExporter(), this);
		}
		// A non-null output directory from storage is added as a plain row with no table, after
		// the index.
		string outputDirectory = storage.OutputDirectory();
		if (outputDirectory != null)
		{
			itemCollector.AddItem(outputDirectory, outputDirectory, null, null);
		}
	}

	public IEnumerable<ReportItem> GetItems()
	{
		if (HasItems())
		{
			return itemCollector.EnumerateItems();
		}
		return Enumerable.Empty<ReportItem>();
	}

	/// <summary>
	/// True if more than one report file was opened, or if the format is CaseReportAndAttachments
	/// even with a single file.
	/// </summary>
	private bool HasItems()
	{
		if (itemCollector.Names.Count > 1)
		{
			return true;
		}
		return attachmentsFormat == TargetFormatEnum.CaseReportAndAttachments;
	}

	/// <summary>
	/// Example: the first call for "Files" asks storage for a name and starts its count at 0. Later
	/// calls reuse that name until 2048 files have been counted, then a newly resolved name
	/// replaces it in place and the count resets.
	/// </summary>
	private string GetFilesFolder(string folderName)
	{
		currentFilesFolder = Path.Combine(currentFolder, ExportUtilities.SanitizeFileName(folderName));
		if (!folderCounters.TryGetValue(currentFilesFolder, out Pair<string, int> counter))
		{
			string folder = storage.ResolveFileName(currentFilesFolder);
			folderCounters.Add(currentFilesFolder, new Pair<string, int>(folder, 0));
			return folder;
		}
		if (counter.Second < MaxFilesPerFolder)
		{
			return counter.First;
		}
		string resolved = storage.ResolveFileName(currentFilesFolder);
		counter.First = resolved;
		counter.Second = 0;
		return resolved;
	}

	/// <summary>
	/// Increments the counter of the folder chosen by the latest GetFilesFolder call; the indexer
	/// throws if no call has happened yet.
	/// </summary>
	private void CountFile()
	{
		folderCounters[currentFilesFolder].Second++;
		TaskStatus.SuccessItem();
	}

	/// <summary>
	/// An exception from one file is passed to onError with that file's name, and the loop moves on
	/// to the next file.
	/// </summary>
	private static void ForEachFile(IEnumerable<IDbFile> files, Action<IDbFile, string> onCopy, Action<string> onError)
	{
		foreach (IDbFile file in files)
		{
			string name = file.FileName;
			try
			{
				onCopy(file, name);
			}
			catch (Exception)
			{
				onError(name);
			}
		}
	}

	/// <summary>
	/// Results keep input order. A failed copy is logged, counted as a failure and returned with a
	/// null path. The folder is resolved per file, so a large batch can roll over into a new folder
	/// partway through.
	/// </summary>
	public IEnumerable<Pair<string, string>> CopyFiles(string folderName, IEnumerable<IDbFile> files)
	{
		List<Pair<string, string>> results = new List<Pair<string, string>>();
		ForEachFile(files, (file, name) =>
		{
			results.Add(new Pair<string, string>(name, CopyToFolder(file, name, GetFilesFolder(folderName))));
			CountFile();
		}, name =>
		{
			TaskStatus.FailureOccurred();
			((IBasicLogger)Logger).LogMessage("Error while copying embedded {0} to report folder", name);
			results.Add(new Pair<string, string>(name, null));
		});
		return results;
	}

	/// <summary>
	/// Copies into the "Files" subfolder. On failure, the logged path joins the file's display path
	/// with its name.
	/// </summary>
	public Pair<string, string> CopyFile(IDbFile file)
	{
		Pair<string, string> result;
		string name = file.FileName;
		try
		{
			result = new Pair<string, string>(name, CopyToFolder(file, name, GetFilesFolder("Files")));
			CountFile();
		}
		catch (Exception)
		{
			string fileSystemPath = Path.Combine(file.GuiFriendlyFilePath, name);
			TaskStatus.FailureOccurred();
			((IBasicLogger)Logger).LogMessage("Error while copying {0} to report folder", fileSystemPath);
			result = new Pair<string, string>(name, null);
		}
		return result;
	}

	private string CopyToFolder(IDbFile file, string name, string folder)
	{
		Func<string, string> adjustName = null;
		// For HTML output, the saved file name is turned into a safe identifier.
		if (attachmentsFormat == TargetFormatEnum.Html)
		{
			adjustName = ExportUtilities.ToSafeIdentifier;
		}
		return CombineWithLastSegment(SaveFile(file, name, folder, storage.SaveDbFile, adjustName));
	}

	/// <summary>
	/// A file without Data is not saved and yields null. A blank name becomes "Attachment";
	/// otherwise only the cleaned file-name part of the name is used.
	/// </summary>
	private static string SaveFile(IDbFile file, string name, string folder, Func<string, string, IDbFile, string> save, Func<string, string> adjustName = null)
	{
		if (file.Data == null)
		{
			return null;
		}
		string fileName = string.IsNullOrWhiteSpace(name) ? DefaultAttachmentName : Path.CleanupFileName(Path.GetFileName(name));
		if (adjustName != null)
		{
			fileName = adjustName(fileName);
		}
		return save(folder, fileName, file);
	}

	/// <summary>
	/// Makes a saved path relative to the latest report file. Enumerable.Last throws when no report
	/// file has been opened yet.
	/// </summary>
	public string CombineWithLastSegment(string path)
	{
		return ExportUtilities.GetRelativePath(path, PathSegments.Last());
	}

	/// <summary>
	/// Zip or error sources get the placeholder and false without decoding. Other sources are
	/// decoded and then checked by ThumbnailPreprocess.
	/// </summary>
	public bool TryGetThumbnail(IPicture picture, out Image thumbnail)
	{
		PictureSourceKind kind = PictureSourceKinds.Of((IDbFile)picture);
		if (kind == PictureSourceKind.Zip || kind == PictureSourceKind.Error)
		{
			thumbnail = InvalidImage;
			return false;
		}
		thumbnail = ExportUtilities.GetPreviewImage(picture, Options.FilesOptions, pictureProvider, (IBasicLogger)Logger);
		return ThumbnailPreprocess(ref thumbnail);
	}

	private bool ThumbnailPreprocess(ref Image thumbnail)
	{
		// A null image or one with an empty size is replaced by a placeholder clone and reported
		// as false.
		if (thumbnail != null && !thumbnail.Size.IsEmpty)
		{
			return true;
		}
		thumbnail = InvalidImage;
		return false;
	}

	public bool TryCreateThumbnail(byte[] imageBytes, string name, out Image thumbnail)
	{
		thumbnail = ExportUtilities.CreateImageFromBytes(imageBytes, name, Options.FilesOptions, pictureProvider, (IBasicLogger)Logger);
		return ThumbnailPreprocess(ref thumbnail);
	}

	/// <summary>
	/// TryGetThumbnail leaves a placeholder clone in place of a failed preview, so the using block
	/// disposes either a real thumbnail or a copy of the placeholder.
	/// </summary>
	public string SavePicture(IPicture picture)
	{
		TryGetThumbnail(picture, out Image thumbnail);
		using (thumbnail)
		{
			return SaveThumbnail(thumbnail, ((IDbFile)picture).FileName, ((IDbFile)picture).GuiFriendlyFilePath);
		}
	}

	public string SaveThumbnail(Image thumbnail, string fileName, string originalPath)
	{
		// Resolved before the null check, because RegisterFailedThumbnail reads the folder this
		// call selects.
		string folder = GetFilesFolder(Locale.PropertiesTerms.Thumbnails);
		if (thumbnail == null)
		{
			return RegisterFailedThumbnail(originalPath);
		}
		// The thumbnail keeps the source's base name with "_thumb" and the PNG resource extension
		// appended.
		string thumbnailName = Path.CleanupFileName(Path.GetFileNameWithoutExtension(fileName) + "_thumb" + ThumbnailExtension);
		try
		{
			string savedPath = storage.SaveImage(folder, thumbnailName, thumbnail);
			CountFile();
			return CombineWithLastSegment(savedPath);
		}
		catch (Exception)
		{
			return RegisterFailedThumbnail(originalPath);
		}
	}

	public string SaveThumbnailFromBytes(byte[] imageBytes, string name)
	{
		TryCreateThumbnail(imageBytes, name, out Image thumbnail);
		using (thumbnail)
		{
			return SaveThumbnail(thumbnail, name, name);
		}
	}

	private Image InvalidImage
	{
		get
		{
			// The placeholder is scaled once to a square of the configured thumbnail size and
			// cached until Dispose.
			if (invalidImage == null)
			{
				int thumbnailSize = Options.FilesOptions.ThumbnailSize;
				invalidImage = ExportUtilities.CreateThumbnail((Image)Resources.invalid_img, thumbnailSize, thumbnailSize);
			}
			// Callers receive a clone, so disposing their copy leaves the cached image intact.
			return invalidImage.Clone() as Image;
		}
	}

	/// <summary>
	/// The first failure saves the placeholder once into the current thumbnails folder and starts a
	/// new count and list. Later failures reuse that saved file and only add their path, up to
	/// MaxLoggedPaths.
	/// </summary>
	private string RegisterFailedThumbnail(string originalPath)
	{
		if (string.IsNullOrWhiteSpace(invalidImagePath))
		{
			invalidImagePath = storage.SaveImage(folderCounters[currentFilesFolder].First, InvalidImageName, InvalidImage);
			CountFile();
			failedThumbnailCount = 0;
			failedThumbnailPaths = new List<string>();
		}
		failedThumbnailCount++;
		if (failedThumbnailCount <= MaxLoggedPaths)
		{
			failedThumbnailPaths.Add(originalPath);
		}
		return CombineWithLastSegment(invalidImagePath);
	}

	/// <summary>
	/// Выводит количество не преобразованных картинок.
	/// </summary>
	public void LogThumbnailFailures()
	{
		if (failedThumbnailCount <= 0)
		{
			return;
		}
		// Example: 1 failure gives "Cannot create thumbnail of 1 picture during report" followed
		// by one path. 150 failures give the plural form, then "First 100 original paths are:",
		// then 100 paths.
		bool single = failedThumbnailCount == 1;
		string plural = single ? string.Empty : "s";
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine(string.Format("Cannot create thumbnail{0} of {1} picture{2} during report", plural, failedThumbnailCount, plural));
		if (failedThumbnailCount <= MaxLoggedPaths)
		{
			stringBuilder.AppendLine(single ? "Its original path is:" : "Their original paths are:");
		}
		else
		{
			stringBuilder.AppendLine(string.Format("First {0} original paths are:", MaxLoggedPaths));
		}
		foreach (string path in failedThumbnailPaths)
		{
			stringBuilder.AppendLine(path);
		}
		// All thumbnail failures together add a single failure to the task status.
		TaskStatus.FailureOccurred();
		((IBasicLogger)Logger).LogError(stringBuilder.ToString());
	}

	/// <summary>
	/// Styles are saved through storage on the first call and the returned path is cached. If
	/// storage returns a blank path, the next call saves again.
	/// </summary>
	public string ResolveReportFile()
	{
		if (string.IsNullOrWhiteSpace(ReportFile))
		{
			ReportFile = storage.SaveStyles(Options.Style, OutputFolder);
		}
		return ReportFile;
	}
}
