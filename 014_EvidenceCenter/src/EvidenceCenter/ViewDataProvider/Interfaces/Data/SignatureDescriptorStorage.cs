using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// A storage or signatures.
    /// </summary>
    public sealed class SignatureDescriptorStorage : INotifyPropertyChanged
    {
        public ObservableCollection<SignatureDescriptor> Descriptors
        {
            get => _descriptors;
            set => SetField(ref _descriptors, value);
        }

        private ObservableCollection<SignatureDescriptor> _descriptors = new ObservableCollection<SignatureDescriptor>();

        public IList<SignatureDescriptor> Removed { get; private set; } = new List<SignatureDescriptor>();

        #region C-tor

        /// <summary>
        /// Creates an empty signature storage
        /// </summary>
        public SignatureDescriptorStorage()
        {
        }

        /// <summary>
        /// Creates a storage from given descriptors
        /// </summary>
        public SignatureDescriptorStorage(IEnumerable<SignatureDescriptor> descriptors)
        {
            // Goes through Add so each descriptor gets an Id equal to its position.
            descriptors.ForEach(Add);
        }
        #endregion

        public void Add(SignatureDescriptor descriptor)
        {
            if (Descriptors == null)
            {
                Descriptors = new ObservableCollection<SignatureDescriptor>();
            }

            // Id is one more than the highest existing id, so ids are 0, 1, 2 and so on in order of
            // addition. Remove does not renumber, so ids can have gaps but do not repeat after later
            // additions.
            descriptor.Id = Descriptors.Where(d => d != null).Select(d => d.Id).DefaultIfEmpty(-1).Max() + 1;
            Descriptors.Add(descriptor);
        }

        public void Add(SignatureDescriptorStorage storage)
        {
            // A null storage, a null collection and null entries are skipped without error.
            storage?.Descriptors?.ForEach(descriptor =>
            {
                if (descriptor != null)
                {
                    Add(descriptor);
                }
            });
        }

        /// <summary>
        /// Do the actual applying of changes, so given settings could
        /// be changed as desired. E.g. mark a descriptor as removed.
        /// </summary>
        public string ApplyChangesAndGetXml()
        {
            // Clear removed
            Removed.Clear();

            // Check for guids
            Descriptors.ForEach(s =>
                                {
                                    // Descriptors with no Guid get a fresh one before saving, so
                                    // every saved entry has an identity.
                                    if(string.IsNullOrEmpty(s.Guid))
                                    {
                                        s.Guid = System.Guid.NewGuid().ToString();
                                    }
                                });

            // Serialize
            return SerializationHelper.SerializeToXml(Descriptors);
        }

        public static SignatureDescriptorStorage DeserializeFromXml(string serializedData)
        {
            if(string.IsNullOrEmpty(serializedData))
            {
                // Null or empty input gives an empty storage instead of an error.
                return new SignatureDescriptorStorage();
            }

            // Falls back to an empty list when the XML can't be read, and Ids are reassigned by
            // position.
            var descriptors = SerializationHelper.LoadWithFallback(serializedData, () => new List<SignatureDescriptor>());
            return new SignatureDescriptorStorage(descriptors ?? Enumerable.Empty<SignatureDescriptor>());
        }

        public void Remove(IEnumerable<SignatureDescriptor> selectedSignatures)
        {
            // This replaces, rather than adds to, the previous Removed list, so only the last
            // selection is kept.
            Removed = selectedSignatures.ToList();
            foreach(SignatureDescriptor sig in Removed)
            {
                Descriptors.Remove(sig);
            }
        }

        public static string UpdateIfRequired(string serializedSettings)
        {
            // A round trip that fills in missing Guids and returns fresh XML. Empty input gives
            // the XML for an empty list.
            return DeserializeFromXml(serializedSettings).ApplyChangesAndGetXml();
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Checks if a property already matches a desired value.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        /// <returns>True if the value was changed, false if the existing value matched the desired value</returns>
        private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
