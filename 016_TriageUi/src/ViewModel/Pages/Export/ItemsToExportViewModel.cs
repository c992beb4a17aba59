/*
 * Shows the profiles found by earlier analysis tasks as a checkable tree, keeps a running byte
 * total of what is checked, and hands the checked profiles and that total to the next page. The
 * first view load builds the tree from the transferred result once, optionally adding a separate
 * group for skin-detected pictures. While the page is active, a one-second timer recomputes the
 * checked size whenever OnCheckedStateChanged has raised a flag. Filtering walks every node under
 * a semaphore and sets ProfileTreeNodes to null for the walk's duration. The size and validity
 * code treat that null as "not now, retry on a later tick".
 */
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.ViewModel.Properties;
using Fennetor.Core.DataModel.Profile;
using Fennetor.Resources;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Base;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using EvidenceCenter.Helpers;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export;
using Triage.Base.Ui.Helpers;
using Triage.Base.Ui.Model.Export;
using Triage.Ui.Controller;
using Triage.Ui.Model.Properties;
using Triage.Ui.ViewModel.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Ui.Localization.View.Commands;
using Triage.Base.Ui.Model;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Fennetor.UiElements.Helpers;
using System.Windows;
using ProcessStartHelper = EvidenceCenter.Ui.WPF.ProcessStartHelper;

namespace Triage.Ui.ViewModel.Pages.Export
{
    /// <summary>
    /// View model of items to export page.
    /// </summary>
    public class ItemsToExportViewModel : TriageNavigationMemberViewModelBase, IItemsToExportViewModel, IRecipient<TreeNodeSelectedEvent>
    {
        /// <summary>
        /// Given to every node and to the messenger registration for TreeNodeSelectedEvent, tying
        /// selection messages to this page's tree.
        /// </summary>
        private readonly Guid _treeId;
        private readonly INavigationMember _nextPage;
        private readonly IProfileSearchersManager _profileSearchersManager;
        private readonly IExportSource _dataExporter;

        /// <summary>
        /// Starts non-null, but a filter walk sets it to null for a while and then replaces it with
        /// a new collection holding the same roots.
        /// </summary>
        private ObservableCollection<ProfileTreeNodeWithSize> _profileTreeNodes = new ObservableCollection<ProfileTreeNodeWithSize>();

        /// <summary>
        /// Set to the sum of all profile sizes when the tree is built, since every node starts out
        /// counted. After that, the timer tick replaces it with the checked sum.
        /// </summary>
        private long _checkedProfilesSizeInBytes;
        private string _filterBy;
        /// <summary>
        /// Remembers that a filter is in effect, so shortening the text resets visibility once
        /// rather than on every keystroke.
        /// </summary>
        private bool _isFiltered;
        private PropertyGridBaseViewModel _propertyGridViewModel;

        /// <summary>
        /// Created on each activation and disposed on deactivation, so size updates only run while
        /// the page is shown.
        /// </summary>
        private SafeTimer _treeCheckStateTimer;
        /// <summary>
        /// Raised by check changes and by reads that found the tree missing; cleared by the tick
        /// that recomputes.
        /// </summary>
        private bool _isCheckStateChanged;
        /// <summary>
        /// Taken with TryEnter by the timer tick, so an overlapping tick skips its work instead of
        /// waiting.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Allows one node walk at a time; a second filter change waits until the first walk has
        /// restored the tree.
        /// </summary>
        private readonly SemaphoreSlim _nodesWalkLock = new SemaphoreSlim(1, 1);

        /// <inheritdoc />
        public override bool IsNextFocused => true;
        public override bool CanGoBack => false;
        /// <inheritdoc />
        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);
        /// <inheritdoc />
        public override bool IsValid => ProfileTreeNode.HasCheckedItems(ProfileTreeNodes, true);

        /// <summary>
        /// Bound to OnDoubleClick, which opens the file behind a profile node.
        /// </summary>
        public ICommand DoubleClickCommand => new RelayCommand<object>(OnDoubleClick);

        /// <summary>
        /// Task reporter.
        /// </summary>
        public ITaskReporterViewModel TaskReporterViewModel { get; }

        /// <summary>
        /// Filtering string.
        /// </summary>
        public string FilterBy
        {
            get => _filterBy;
            set
            {
                // Filtering only reacts when SetAndNotify reports a new value.
                if (SetAndNotify(ref _filterBy, value, nameof(FilterBy)))
                {
                    // Needs at least three characters: "abc" filters. Changing back to "ab" resets
                    // every node to visible, but only if a filter had been applied.
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        ApplyFilter(value);
                        _isFiltered = true;
                    }
                    else if (_isFiltered)
                    {
                        ResetFilter();
                        _isFiltered = false;
                    }
                }
            }
        }

        /// <inheritdoc />
        public PropertyGridBaseViewModel PropertyGridViewModel
        {
            get => _propertyGridViewModel;
            set => SetAndNotify(ref _propertyGridViewModel, value, nameof(PropertyGridViewModel));
        }

        /// <inheritdoc />
        public ObservableCollection<ProfileTreeNodeWithSize> ProfileTreeNodes
        {
            get => _profileTreeNodes;
            set => SetAndNotify(ref _profileTreeNodes, value, nameof(ProfileTreeNodes));
        }

        /// <inheritdoc />
        public long CheckedProfilesSizeInBytes
        {
            get => _checkedProfilesSizeInBytes;
            set => SetAndNotify(ref _checkedProfilesSizeInBytes, value, nameof(CheckedProfilesSizeInBytes));
        }

        public ItemsToExportViewModel(
            IProfileSearchersManagerFactory profileSearchersManagerFactory,
            IExportOptionsViewModelFactory exportOptionsViewModelFactory,
            IDataExporterFactory dataExporterFactory,
            ITaskReporterViewModelFactory taskReporterViewModelFactory,
            INavigationPanelViewModelFactory panelFactory) 
            : base(panelFactory, TriageStep.ItemsToExport, PropertiesTerms.ItemsToExport)
        {
            TaskReporterViewModel = taskReporterViewModelFactory.CreateViewModel();
            PropertyGridViewModel = new PropertyGridBaseViewModel(TaskReporterViewModel);
            _profileSearchersManager = profileSearchersManagerFactory.Create();
            _nextPage = exportOptionsViewModelFactory.CreateViewModel();
            _treeId = Guid.NewGuid();
            MessengerHelper.Register<TreeNodeSelectedEvent, Guid>(this, _treeId);
            _dataExporter = dataExporterFactory.Create();
        }

        /// <inheritdoc />
        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            // The tree is built only once; later first-load calls keep the existing nodes.
            if (ProfileTreeNodes.Any())
                return;

            ExceptionHelper.SafeLoggedAndShowWindowHandler(
                () =>
                    {
                        // here we have profiles, returned by corresponding analysis tasks
                        var inputProfileSearchResults = GetTransferredResult.ProfileSearchResult.GetSnapshot();
                        var inputProfiles = inputProfileSearchResults.Select(historySearchResult => historySearchResult.Profile).ToList();
                        FillProfileTree(inputProfiles);

                        if (GetTransferredResult.IsSkinDetectionSelected)
                        {
                            // Profiles from enabled ProfileWrapper3 results are also in
                            // inputProfiles, so they appear under "All" and again in the skin
                            // group.
                            var inputProfilesWithSkinDetected = inputProfileSearchResults.OfType<ProfileWrapper3>().Where(result => result.IsEnabled()).Select(result => result.Profile)
                                .ToList();
                            AddSkinDetectedProfileNodeToTree(inputProfilesWithSkinDetected);
                        }

                        // IsValid depends on checked nodes, which exist only now.
                        InvalidateIsValidState();
                    });
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // The callback fires every 1000 ms.
            _treeCheckStateTimer = new SafeTimer("Export tree check state timer", o => { OnCheckStateTimerTick(); }, null, (int)TimeSpan.FromSeconds(1).TotalMilliseconds, false, true);
            _treeCheckStateTimer.StartAsync();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            _treeCheckStateTimer.Dispose();
        }

        /// <summary>
        /// Builds an expanded "All" root with one child per history type. Inside each, profiles are
        /// grouped by DataTypeInfoId; a group whose searcher is found gets its own parent node with
        /// the searcher's name and icon, otherwise its profiles sit directly under the history
        /// node. Every level is sorted by localized name.
        /// </summary>
        private void FillProfileTree(IReadOnlyCollection<IProfile> profiles)
        {
            var rootNode = new ProfileTreeNodeParentWithSize(PropertiesTerms.All, _treeId, null);
            rootNode.Expand();
            var profileGroups = new List<ProfileTreeNodeParentWithSize>();
            long sumOfAllProfilesSizes = 0;
            foreach (var group in profiles.GroupByHistoryType())
            {
                var historyType = group.Key;
                var groupView = new ProfileTreeNodeParentWithSize(historyType.DisplayName(), _treeId, null) { IconPath = historyType.IconName() };
                var profilesByType = new List<ProfileTreeNodeWithSize>();
                foreach (var profilesTypeGroup in group.GroupBy(profile => profile.DataTypeInfoId))
                {
                    var nameProvider = _profileSearchersManager.GetSearcherByDataTypeInfoId(profilesTypeGroup.Key);
                    // Select is lazy, so the size lookup and summing run when the group is
                    // enumerated. That happens exactly once, by ToList or AddRange, so each size
                    // is counted once.
                    var nodesGroup = profilesTypeGroup.Select(
                        profile =>
                            {
                                var displayName = profile.DisplayName;
                                // An empty display name falls back to the profile path; otherwise
                                // the name is localized.
                                displayName = string.IsNullOrEmpty(displayName) ? profile.Path : ProfileLocalizationHelper.LocalizeDisplayName(displayName ?? string.Empty);
                                var profileSize = _dataExporter.GetPathSize(profile.Path);
                                sumOfAllProfilesSizes += profileSize;
                                return new ProfileTreeNodeChildWithSize(displayName, _treeId, profile, profileSize);
                            });
                    if (nameProvider != null)
                    {
                        var extendedCaseTypeNode = new ProfileTreeNodeParentWithSize(nameProvider.DisplayName, _treeId, null) { IconPath = nameProvider.IconName };
                        extendedCaseTypeNode.AddNodes(nodesGroup.OrderBy(child => child.LocalizedName).ToList());
                        profilesByType.Add(extendedCaseTypeNode);
                    }
                    else
                    {
                        profilesByType.AddRange(nodesGroup);
                    }
                }
                // Searcher nodes and bare profile nodes are sorted together by name.
                groupView.AddNodes(profilesByType.OrderBy(profile => profile.LocalizedName).ToList());
                profileGroups.Add(groupView);
                // Set after each history group with the sum so far. For groups of 10 and 20 bytes
                // it reads 10, then 30.
                CheckedProfilesSizeInBytes = sumOfAllProfilesSizes;
            }

            rootNode.AddNodes(profileGroups.OrderBy(profile => profile.LocalizedName).ToList());
            ProfileTreeNodes.Add(rootNode);
        }

        private void AddSkinDetectedProfileNodeToTree(IReadOnlyCollection<IProfile> skinDetectedResults)
        {
            // Added as a top-level sibling of "All" with the pictures icon; its nodes are labeled
            // by path.
            var skinDetectedGroup = new ProfileTreeNodeParentWithSize("Pictures with skin detected", _treeId, null) { IconPath = IcoHelper.GetIconName(HistoryType.Pictures) };
            long sumOfAllProfilesSizes = 0;
            var skinDetectedProfiles = skinDetectedResults.Select(
                                                              profile =>
                                                                  {
                                                                      var profileSize = _dataExporter.GetPathSize(profile.Path);
                                                                      sumOfAllProfilesSizes += profileSize;
                                                                      return new ProfileTreeNodeChildWithSize(profile.Path, _treeId, profile, profileSize);
                                                                  }).ToList();
            skinDetectedGroup.AddNodes(skinDetectedProfiles);
            ProfileTreeNodes.Add(skinDetectedGroup);
            // Added on top of the total that FillProfileTree set, not replacing it.
            CheckedProfilesSizeInBytes += sumOfAllProfilesSizes;
        }

        private void ResetFilter()
        {
            ProcessAllNodes(node => node.IsVisible = true);
        }

        /// <summary>
        /// Every node with children is hidden first, and a leaf shows when its localized name
        /// contains the filter, ignoring case in the current culture. The walk handles a parent
        /// before its children, so a matching leaf can make its hidden parent and all further
        /// ancestors visible again. With filter "doc", a leaf "report.docx" reveals its type node,
        /// history node and "All"; groups without a matching leaf stay hidden.
        /// </summary>
        private void ApplyFilter(string filter)
        {
            ProcessAllNodes(node =>
                {
                    if (node.Children.Any())
                    {
                        node.IsVisible = false;
                        return;
                    }

                    node.IsVisible = node.LocalizedName.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    // Climbing stops short when the direct parent is already visible, since an
                    // earlier matching sibling revealed that chain.
                    if (node.IsVisible && node.Parent != null && !node.Parent.IsVisible)
                    {
                        var parent = node.Parent;
                        while (parent != null)
                        {
                            parent.IsVisible = true;
                            parent = parent.Parent;
                        }
                    }
                });
        }

        /// <inheritdoc />
        public void OnCheckedStateChanged()
        {
            // Only flags the change; the timer recomputes at most once per second, so many quick
            // check clicks cost one traversal.
            _isCheckStateChanged = true;
        }

        private void OnCheckStateTimerTick()
        {
            // The flag is cleared before the sum is taken, so a check change during the
            // computation triggers another pass on the next tick.
            if (_isCheckStateChanged)
            {
                ExceptionHelper.SafeLoggedAndShowWindowHandler(() =>
                    {
                        long newCheckedProfilesSizeInBytes = 0;
                        if (Monitor.TryEnter(_lock))
                        {
                            try
                            {
                                _isCheckStateChanged = false;
                                newCheckedProfilesSizeInBytes = GetSizeOfAllCheckedProfiles();
                                // Property updates are marshalled to the main window's thread.
                                MainWindowHelper.Invoke(() =>
                                    {
                                        CheckedProfilesSizeInBytes = newCheckedProfilesSizeInBytes;
                                        // IsValid reads the nodes, which a filter walk takes
                                        // away for a while; then a later tick retries.
                                        if (ProfileTreeNodes != null)
                                            InvalidateIsValidState();
                                        else
                                            _isCheckStateChanged = true;
                                    });
                            }
                            finally
                            {
                                Monitor.Exit(_lock);
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Depth-first walk with a stack. A checked node adds its own SizeInBytes and its children
        /// are skipped. An unchecked node is skipped whole, and an indeterminate (null) node is
        /// descended into. Example: root null, group A checked at 30, group B null with a checked
        /// child of 5 and an unchecked child of 7 gives 35.
        /// </summary>
        private long GetSizeOfAllCheckedProfiles()
        {
            long sum = 0;
            var nodes = ProfileTreeNodes;
            // During a filter walk, it returns the last known total and re-raises the flag, so a
            // later tick recomputes.
            if (nodes == null)
            {
                _isCheckStateChanged = true;
                return CheckedProfilesSizeInBytes;
            }
            var itemsStack = new Stack<ProfileTreeNodeWithSize>(nodes);
            while (itemsStack.Any())
            {
                var item = itemsStack.Pop();
                if (item.IsChecked.HasValue)
                {
                    if (item.IsChecked.Value)
                    {
                        sum += item.SizeInBytes;
                    }
                    continue;
                }

                foreach (var childNode in item.Children.OfType<ProfileTreeNodeWithSize>())
                {
                    itemsStack.Push(childNode);
                }
            }
            return sum;
        }

        /// <summary>
        /// Walks every node depth-first, parent before children, and reports progress through
        /// TaskReporterViewModel with the filtering term. ProfileTreeNodes is nulled on the UI
        /// thread before the walk and restored afterward as a new collection. Being async void,
        /// callers such as the FilterBy setter return before the walk ends.
        /// </summary>
        private async void ProcessAllNodes(Action<ProfileTreeNode> action)
        {
            await _nodesWalkLock.WaitAsync();
            try
            {
            await ExceptionHelper.SafeLoggedHandlerAsync(() =>
                AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(
                           TaskReporterViewModel,
                           new OperationNotifier(async () =>
                           {
                               // The roots are copied before the property is nulled, so they can
                               // be put back after the walk.
                               var temp = ProfileTreeNodes.ToList();
                               var stack = new Stack<ProfileTreeNode>(ProfileTreeNodes);
                               await MainWindowHelper.InvokeAsync(() => { ProfileTreeNodes = null; }).ConfigureAwait(false);
                               while (stack.Any())
                               {
                                   var item = stack.Pop();
                                   action(item);

                                   // Nodes with null children end their branch instead of failing.
                                   if (item.Children == null)
                                       continue;
                                   foreach (var children in item.Children.OfType<ProfileTreeNode>())
                                   {
                                       stack.Push(children);
                                   }
                               }
                               await MainWindowHelper.InvokeAsync(() => { ProfileTreeNodes = new ObservableCollection<ProfileTreeNodeWithSize>(temp); }).ConfigureAwait(false);
                           }, null, PropertiesTerms.FilteringData)));
            }
            finally
            {
                _nodesWalkLock.Release();
            }
        }

        public void OnDoubleClick(object item)
        {
            ExceptionHelper.SafeLoggedHandler(() =>
            {
                // Only profiles of the five file kinds below are opened with the default handler;
                // other nodes and non-profile items are ignored.
                if (item is ProfileTreeNode node && node.KeyAbstraction is Profile profile)
                {
                    switch (profile)
                    {
                        case ImageProfile _:
                        case DocumentProfile _:
                        case AudioProfile _:
                        case VideoProfile _:
                        case CommonFileProfile _:
                            ProcessStartHelper.OpenFile(profile.Path);
                            break;
                    }
                }
            });
        }

        /// <inheritdoc />
        public void Receive(TreeNodeSelectedEvent message)
        {
            ExceptionHelper.SafeLoggedAndShowWindowHandler(() =>
            {
                // Selecting a node without a profile clears the property grid.
                var selectedItem = (message.Args.Node as ProfileTreeNode)?.KeyAbstraction as IProfile;
                PropertyGridViewModel.SelectedObject = (selectedItem != null) ? new ProfilePropertiesDescriptor(selectedItem) : null;
            });
        }

        /// <inheritdoc />
        public override void OnNext()
        {
            // Computed here rather than taken from the timer's value, so a check made in the last
            // second is still included. During a filter walk, though, it yields the last known
            // total.
            GetTransferredResult.CheckedArtifactsSizeInBytes = GetSizeOfAllCheckedProfiles();

            base.OnNext();
            
            ExceptionHelper.SafeLoggedAndShowWindowHandler(() =>
            {
                // The checked profiles are read from the tree and handed over as a list.
                var checkedProfiles = ProfileTreeNode.CheckedProfiles(ProfileTreeNodes).ToList();
                GetTransferredResult.SelectedForExport = checkedProfiles;
            });
        }
    }
}
