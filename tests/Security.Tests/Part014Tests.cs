using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Ui.Controller.Filters;
using EvidenceCenter.ViewDataProvider.Enums;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums;
using BaseAcquisition = EvidenceCenter.Base.Acquisition.Mobile;
using BaseAcquisitionType = EvidenceCenter.Base.UI.Options.Acquisition.AcquisitionType;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using System.Threading;
using System.Threading.Tasks;
using EvidenceCenter.Ui.Interface.Dashboard;
using Fennetor.IO.ORM.Storage;
using EvidenceCenter.PersistentOptions.ItemsViewOptions;
using Xunit;

namespace Security.Tests
{
    public class Part014Tests
    {
        // Export paging: selected row indexes become ranges, and a page is cut out of them.
        [Fact]
        public void RangesHelper_PagesThroughSelectedRows()
        {
            var ranges = RangesHelper.ToRanges(new List<int> { 10, 11, 12, 13, 14, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 });
            Assert.Equal(new[] { Tuple.Create(10, 14), Tuple.Create(20, 29) }, ranges);

            var page = RangesHelper.GetRangesToLoad(ranges, fromIndex: 3, rowsOnPage: 4).ToList();
            Assert.Equal(new[] { Tuple.Create(13, 14), Tuple.Create(20, 21) }, page);
        }

        [Fact]
        public void RangesHelper_ShortRunsAndRepeatsStaySingleRows()
        {
            Assert.Equal(new[] { Tuple.Create(1, 1), Tuple.Create(2, 2), Tuple.Create(5, 5), Tuple.Create(5, 5) },
                RangesHelper.ToRanges(new List<int> { 1, 2, 5, 5 }));
            Assert.Empty(RangesHelper.ToRanges(new List<int>()));
            // A page that starts past every row gives nothing.
            Assert.Empty(RangesHelper.GetRangesToLoad(new List<Tuple<int, int>> { Tuple.Create(0, 4) }, 5, 10));
        }

        // File size filter: a byte count is shown in the largest unit that divides it, and back.
        [Fact]
        public void ByteRangeHelper_PicksLargestExactUnitAndConvertsBack()
        {
            Assert.Equal(Tuple.Create(3L, UnitOfInformationType.MB), ByteRangeHelper.GetNumberForUIAndCorrespondingUnit(3145728));
            Assert.Equal(Tuple.Create(2L, UnitOfInformationType.GB), ByteRangeHelper.GetNumberForUIAndCorrespondingUnit(2147483648));
            Assert.Equal(Tuple.Create(1536L, UnitOfInformationType.B), ByteRangeHelper.GetNumberForUIAndCorrespondingUnit(1536));
            Assert.Equal(Tuple.Create(0L, UnitOfInformationType.B), ByteRangeHelper.GetNumberForUIAndCorrespondingUnit(0));

            Assert.Equal(3145728L, ByteRangeHelper.ByteValueByCombinationOfInputNumberAndUnit(3, UnitOfInformationType.MB));
            Assert.Equal(3072L, ByteRangeHelper.ByteValueByCombinationOfInputNumberAndUnit(3, UnitOfInformationType.KB));
            Assert.Equal(7L, ByteRangeHelper.ByteValueByCombinationOfInputNumberAndUnit(7, UnitOfInformationType.B));
        }

        // Case refresh: the newest stamp of each database is kept, and only a newer stamp counts as an update.
        [Fact]
        public void DbUpdateMarker_KeepsNewestStampPerDatabase()
        {
            var marker = new DbUpdateMarker();
            Assert.True(marker.UpdateBy(new DbUpdateMarker { MainDbMarker = 5, MailDbMarker = 2 }));
            Assert.Equal(5, marker.MainDbMarker);
            Assert.Equal(2, marker.MailDbMarker);
            Assert.Equal(-1, marker.CarvedDbMarker);

            Assert.False(marker.UpdateBy(new DbUpdateMarker { MainDbMarker = 4, MailDbMarker = 2 }));
            Assert.Equal(5, marker.MainDbMarker);
            Assert.False(marker.UpdateBy(null));

            Assert.True(marker.UpdateBy(new DbUpdateMarker { CarvedDbMarker = 0 }));
            Assert.Equal(0, marker.CarvedDbMarker);
        }

        // Task dialogs: an operation runs through its notifier and reports success as its state.
        [Fact]
        public async Task OperationNotifier_RunsOperationAndReportsSuccess()
        {
            IOperationNotifier seen = null;
            var notifier = new OperationNotifier(n => seen = n, null, "Loading");

            var state = await notifier.SafelyRunOperationAsync(CancellationToken.None, null);

            Assert.Same(notifier, seen);
            Assert.True(state.IsSuccessful);
            // A default group is replaced by the named default group.
            Assert.Equal("Default group", notifier.Group.Name);
            Assert.True(notifier.Group.IsSequential);
        }

        [Fact]
        public async Task OperationNotifier_FailureCallsErrorHandlerWithoutRethrowing()
        {
            IOperationNotifier failed = null;
            var notifier = new OperationNotifier(n => throw new InvalidOperationException("boom"), n => failed = n, "Loading");

            var state = await notifier.SafelyRunOperationAsync(CancellationToken.None, null);

            Assert.False(state.IsSuccessful);
            Assert.Same(notifier, failed);
        }

        [Fact]
        public async Task OperationNotifier_CancelledTokenSkipsOperation()
        {
            var ran = false;
            var notifier = new OperationNotifier(() => ran = true, "Loading");
            var cancelled = new CancellationToken(true);

            var state = await notifier.SafelyRunOperationAsync(cancelled, null);

            Assert.False(ran);
            Assert.False(state.IsSuccessful);
        }

        // Add-data-source wizard: its acquisition enums are converted to the engine's and back.
        [Fact]
        public void EnumConverterHelper_ConvertsWizardAndEngineAcquisitionValues()
        {
            foreach (MobileAcquisitionType viewType in Enum.GetValues(typeof(MobileAcquisitionType)))
            {
                if (viewType == MobileAcquisitionType.KirinAcquisition)
                    continue;
                var baseType = EnumConverterHelper.ConvertMobileApplicationTypeToBase(viewType);
                Assert.Equal(viewType, EnumConverterHelper.ConvertMobileApplicationTypeToView(baseType));
            }
            Assert.Equal(BaseAcquisition.MobileAcquisitionType.iTunes,
                EnumConverterHelper.ConvertMobileApplicationTypeToBase(MobileAcquisitionType.ITunesAcquisition));
            Assert.Equal(AndroidConnectionType.Qualcomm,
                EnumConverterHelper.ConnectionTypeFromAcquisitionType(BaseAcquisition.MobileAcquisitionType.QualcommEDLAcquisition));
            Assert.Equal(BaseAcquisition.Android.AndroidConnectionType.Kirin,
                EnumConverterHelper.ConvertAndroidConnectionTypeToBase(AndroidConnectionType.HuaweiCOMPort));
            Assert.Equal(MobileDeviceType.Apple, EnumConverterHelper.ConvertMobileDeviceType(BaseAcquisition.MobileDeviceType.Apple));
        }

        [Fact]
        public void EnumConverterHelper_FoldsOrRejectsValuesWithoutCounterpart()
        {
            // A report loaded back counts as a mobile acquisition; Kirin has no engine method here.
            Assert.Equal(AcquisitionType.Mobile, EnumConverterHelper.ConvertAcquisitionType(BaseAcquisitionType.LoadFromReport));
            Assert.Equal(AcquisitionType.Tableau, EnumConverterHelper.ConvertAcquisitionType(BaseAcquisitionType.TableauImaging));
            Assert.Throws<ArgumentOutOfRangeException>(() => EnumConverterHelper.ConvertAcquisitionType(BaseAcquisitionType.SimReader));
            Assert.Throws<ArgumentOutOfRangeException>(() => EnumConverterHelper.ConvertMobileApplicationTypeToBase(MobileAcquisitionType.KirinAcquisition));
            Assert.Equal(BaseAcquisition.MobileConnectionType.MtpConnection,
                EnumConverterHelper.MobileConnectionTypeFromAndroidConnectionType(AndroidConnectionType.Mtp));
            Assert.Throws<ArgumentOutOfRangeException>(() => EnumConverterHelper.ConnectionTypeFromAcquisitionType(MobileAcquisitionType.AgentSdCardAcquisition));
            // Task states: an unknown view state becomes the engine's default.
            Assert.Equal(EvidenceCenter.ViewDataProvider.Tasks.Enums.TaskStatus.Skipped,
                EnumConverterHelper.ConvertTaskStatus(EvidenceCenter.Base.TaskStatus.Skipped));
            Assert.Equal(default(EvidenceCenter.Base.TaskStatus),
                EnumConverterHelper.ToBaseTaskStatus(EvidenceCenter.ViewDataProvider.Tasks.Enums.TaskStatus.Pending));
        }

        // Filter criteria are stored by number: the implicit run ends at 232 and the explicit one
        // follows without a gap, so no two criteria share a value.
        [Fact]
        public void AtomicCriterionType_NumbersAreContiguousAndUnique()
        {
            Assert.Equal(232, (int)AtomicCriterionType.ByTranslateLastAccessTime);
            Assert.Equal(233, (int)AtomicCriterionType.ByTextGlobal);
            var values = Enum.GetValues(typeof(AtomicCriterionType)).Cast<int>().ToList();
            Assert.Equal(values.Count, values.Distinct().Count());
            Assert.Equal(Enumerable.Range(0, 233), values.Where(v => v < 233).OrderBy(v => v));
        }
        // Carver signatures: a signature's readable line (hex header and footer) reads back into the same signature.
        [Fact]
        public void SignatureDescriptor_ReadableLineRoundTrips()
        {
            var signature = new SignatureDescriptor("b3aafbb6-d50b-4b96-89f6-a822dc338f0c", "aim chats base",
                new byte[] { 0x01, 0x00, 0x5f, 0x4e }, new byte[] { 0x7c, 0x0b }, "dat");
            var line = signature.ToReadableString();
            Assert.Equal("b3aafbb6-d50b-4b96-89f6-a822dc338f0c, aim chats base, 01 00 5f 4e, 7c 0b, dat, 255", line);

            Assert.True(SignatureDescriptor.TryParseReadableString(line, out var back));
            Assert.Equal(signature.Guid, back.Guid);
            Assert.Equal(signature.Name, back.Name);
            Assert.Equal(signature.Header, back.Header);
            Assert.Equal(signature.Footer, back.Footer);
            Assert.Equal("dat", back.FileExtensions);
        }

        [Fact]
        public void SignatureDescriptor_ShortOrBrokenLines()
        {
            // Three fields are enough; the footer then stays null. Spacing inside the hex is free.
            Assert.True(SignatureDescriptor.TryParseReadableString("g, n, 00  ff", out var noFooter));
            Assert.Equal(new byte[] { 0x00, 0xff }, noFooter.Header);
            Assert.Null(noFooter.Footer);

            Assert.False(SignatureDescriptor.TryParseReadableString("g, n", out var tooShort));
            Assert.Null(tooShort);
            Assert.False(SignatureDescriptor.TryParseReadableString(null, out _));
            Assert.False(SignatureDescriptor.TryParseReadableString("g, n, 0g", out var badHex));
            Assert.Null(badHex);

            // Each signature has a data profile of its own, counted from ArtifactSignature by Id.
            var signature = new SignatureDescriptor("x", new byte[] { 1 }, null) { Id = 3 };
            Assert.Equal(EvidenceCenter.Base.DataProfileType.ArtifactSignature + 3, signature.DataProfile);
        }

        // A signature added after one was removed gets a data profile of its own.
        [Fact]
        public void SignatureStorage_AddAfterRemove_KeepsProfilesDistinct()
        {
            var storage = new SignatureDescriptorStorage(new[] { "a", "b", "c" }.Select(name => new SignatureDescriptor(name, new byte[] { 1 }, null)));
            storage.Remove(new[] { storage.Descriptors[0] });
            storage.Add(new SignatureDescriptor("d", new byte[] { 2 }, null));
            Assert.Equal(3, storage.Descriptors.Select(d => d.DataProfile).Distinct().Count());
        }

        // Dashboard: a disk's overview rows add up per artifact type and in total.
        [Fact]
        public void ArtifactStatisticOfDisk_SumsCountsPerType()
        {
            var statistic = new ArtifactStatisticOfDisk(new List<OverviewCountItem>
            {
                new OverviewCountItem { Id = 3, Count = 5 },
                new OverviewCountItem { Id = 3, Count = 2 },
                new OverviewCountItem { Id = 7, Count = 1 },
            });
            Assert.Equal(8, statistic.ArtifactCount);
            Assert.Equal(7, statistic.CountOfArtifactTypes[3]);
            Assert.Equal(1, statistic.CountOfArtifactTypes[7]);
        }
        // Item lists: stored column layouts take on a newer layout (kept columns get its settings,
        // dropped ones go, new ones are added) and give the list's sort order.
        [Fact]
        public void ItemListViewGridOptions_MergesLayoutsAndGivesSortOrder()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            var stored = new ItemListViewGridOptions(new[]
            {
                new GridColumnOptions { ColumnKey = a, ColumnName = "A", IsCheckbox = true },
                new GridColumnOptions { ColumnKey = b, ColumnName = "B", WidthPx = 50 },
            });
            Assert.Equal(1, stored.FirstReorderableColumnIndex);

            stored.Merge(new ItemListViewGridOptions(new[]
            {
                new GridColumnOptions { ColumnKey = b, ColumnName = "B2", WidthPx = 80 },
                new GridColumnOptions { ColumnKey = c, ColumnName = "C" },
            }));
            Assert.Equal(new[] { b, c }, stored.ColumnOptions.Select(col => col.ColumnKey));
            Assert.Equal(80, stored.FindColumnOptionsByKey(b).WidthPx);
            Assert.Equal("B", stored.FindColumnOptionsByKey(b).ColumnName);
            Assert.Null(stored.FindColumnOptionsByName("A"));

            stored.SortingColumnGuid = c;
            stored.SortingColumnKey = "C";
            var order = stored.GetSortOrder();
            Assert.Equal(c, order.Id);
            Assert.Equal("C", order.ColumnName);
            Assert.False(order.Ascending);
            stored.SortingColumnKey = SortKey.NotNullTime;
            Assert.Same(SortKey.DefaultSort, stored.GetSortOrder());

            // A column list filtered by availability keeps only the available columns.
            Assert.Equal(new[] { a }, new ItemListViewGridOptions(new[]
            {
                new GridColumnOptions { ColumnKey = a }, new GridColumnOptions { ColumnKey = b },
            }, key => key == a).ColumnOptions.Select(col => col.ColumnKey));
        }

        // Item list columns: the built-in checkbox and bookmark columns, ordering by initial
        // position, and the copy that always has a checkbox column and never a bookmark column.
        [Fact]
        public void ItemListColumnsBase_AddsBuiltInColumnsAndOrdersByPosition()
        {
            var name = new EvidenceCenter.Forms.MainForm.ItemListColumnInfoBase(Guid.NewGuid(), "Name", "Name", o => o);
            var icon = new EvidenceCenter.Forms.MainForm.ItemListColumnInfoBase(Guid.NewGuid(), "Icon", "Icon", o => o)
            {
                InitialPosition = EvidenceCenter.Forms.MainForm.ItemListColumnInfoBase.IconColumnInitialPosition
            };

            var columns = new EvidenceCenter.Forms.MainForm.ItemListColumnsBase(new[] { name, icon }, "Files", "Reading...");

            Assert.Equal(4, columns.Columns.Count);
            Assert.Same(icon, columns.Columns[0]);
            Assert.True(columns.Columns[1].IsCheckBoxColumn && columns.Columns[1].IsExcludedFromReport);
            Assert.True(columns.Columns[2].IsBookmarkColumn && columns.Columns[2].IsExcludedFromReport);
            Assert.Same(name, columns.Columns[3]);
            Assert.False(name.IsExcludedFromReport);
            Assert.Equal(4, name.MinimumWidth);

            var copy = new EvidenceCenter.Forms.MainForm.ItemListColumnsBase(columns);
            Assert.True(copy.UseCheckBoxColumn);
            Assert.False(copy.UseBookmarkColumn);
            Assert.Equal(new[] { "Icon", "", "Name" }, copy.Columns.Select(c => c.HeaderText));
            Assert.Equal("Files", copy.ItemListCaption);
            Assert.NotEqual(columns.Id, copy.Id);
        }

        // Toolbar mask: a case-less toolbar only allows AddNew; flags are set and cleared one by one;
        // NoMask lets every button through.
        [Fact]
        public void ToolbarState_MasksButtonsByCaseAndFlags()
        {
            var state = new EvidenceCenter.Forms.MainForm.ToolbarState(caseIsLoaded: false);
            Assert.True(state.HasFlag(UsersAndRightsDataModel.ButtonsState.AddNew));
            Assert.False(state.CalculateEnabledByMask(UsersAndRightsDataModel.ButtonsState.LoadCase, true));

            state.SetFlag(UsersAndRightsDataModel.ButtonsState.LoadCase);
            Assert.True(state.CalculateEnabledByMask(UsersAndRightsDataModel.ButtonsState.LoadCase, true));
            Assert.False(state.CalculateEnabledByMask(UsersAndRightsDataModel.ButtonsState.LoadCase, false));

            state.SetFlag(UsersAndRightsDataModel.ButtonsState.AddNew, false);
            Assert.False(state.HasFlag(UsersAndRightsDataModel.ButtonsState.AddNew));
            Assert.True(state.HasFlag(UsersAndRightsDataModel.ButtonsState.LoadCase));

            Assert.True(EvidenceCenter.Forms.MainForm.ToolbarState.NoMask(false)
                .CalculateEnabledByMask(UsersAndRightsDataModel.ButtonsState.CreateBookmark, true));
        }

        private static CaseExplorerNode Node(int id, int parentId, string name)
        {
            // Items of type 5 under parents of type 5; parent 0 makes a root.
            return new CaseExplorerNode { Item = new CaseExplorerItem(id, parentId, 5, 5, 0, name) };
        }

        // Case explorer tree: nodes hang under the node whose unique id their parent id names; a
        // childless item the predicate rejects is dropped, and so is a parent left with no children.
        [Fact]
        public void TreeBuilder_BuildsTheCaseTreeAndDropsEmptyBranches()
        {
            var nodes = new[] { Node(1, 0, "Case"), Node(2, 1, "Disk"), Node(3, 2, "Empty folder"), Node(4, 1, "Profile"), Node(5, 4, "Chat") };

            var tree = nodes.ToTree(item => item.DisplayName != "Chat");

            var root = Assert.Single(tree);
            Assert.Equal("Case", root.Item.DisplayName);
            Assert.Equal(new[] { "Profile" }, root.Children.Select(child => child.Item.DisplayName));
            Assert.Equal("Chat", Assert.Single(root.Children[0].Children).Item.DisplayName);

            var all = nodes.ToTree(item => false);
            Assert.Equal(new[] { "Disk", "Profile" }, Assert.Single(all).Children.Select(child => child.Item.DisplayName));
        }

        // Changes between two readings of one item: unchanged gives None, a new name is a change,
        // and IsEquals matches items by type and id whatever their names.
        [Fact]
        public void CaseExplorerItem_ReportsChangesAndMatchesByIdentity()
        {
            var before = new CaseExplorerItem(7, 1, 5, 5, 0, "Chats");
            var same = new CaseExplorerItem(7, 1, 5, 5, 0, "Chats");
            var renamed = new CaseExplorerItem(7, 1, 5, 5, 0, "Chats (3)");

            Assert.Equal(CaseExplorerItem.ChangingType.None, before.IsChanged(same));
            Assert.NotEqual(CaseExplorerItem.ChangingType.None, before.IsChanged(renamed));
            Assert.True(CaseExplorerItem.IsEquals(before, renamed));
            Assert.False(CaseExplorerItem.IsEquals(before, new CaseExplorerItem(8, 1, 5, 5, 0, "Chats")));
        }
    }
}
