/*
 * Describes one file signature by name, header and footer bytes, file extensions, maximum length
 * and artifact type, and can be stored as XML or as a single comma-separated text line. In XML,
 * Guid, Header, Footer and MaxLength are attributes, Name is an element, and Id and Deleted are
 * left out, so they exist only in memory. Name, Header, Footer, ArtifactType and FileExtensions
 * raise PropertyChanged through SetField only when the value really changes; Guid, MaxLength, Id
 * and Deleted raise nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using EvidenceCenter.Base;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    [Serializable]
    public sealed class SignatureDescriptor : INotifyPropertyChanged, ISignatureDescriptor
    {
        private string _name;
        private byte[] _header;
        private byte[] _footer;
        private string _fileExtensions;

        /// <summary>
        /// Not saved in XML; a storage assigns it when the descriptor is added.
        /// </summary>
        [XmlIgnore]
        public int Id { get; set; }

        [XmlIgnore]
        public bool Deleted { get; set; }

        [XmlIgnore]
        public DataProfileType DataProfile
        {
            get
            {
                // Each id maps to its own profile value counted up from ArtifactSignature; Id 2,
                // for example, gives ArtifactSignature + 2.
                return (DataProfileType)(EvidenceCenter.Base.DataProfileType.ArtifactSignature + Id);
            }
        }

        [XmlAttribute("Guid")]
        public string Guid { get; set; }

        [XmlElement("Name")]
        public string Name
        {
            get => _name;
            set => SetField(ref _name, value);
        }

        [XmlAttribute("Header")]
        public byte[] Header
        {
            get => _header;
            // The default comparer compares arrays by reference, so a new array with equal bytes
            // still notifies, while bytes changed in place inside the same array do not.
            set => SetField(ref _header, value);
        }

        [XmlAttribute("Footer")]
        public byte[] Footer
        {
            get => _footer;
            set => SetField(ref _footer, value);
        }

        [XmlAttribute("MaxLength")]
        public int MaxLength { get; set; } = 0;

        /// <summary>
        /// Not set by any constructor, so every descriptor built here, copies included, starts with
        /// this default.
        /// </summary>
        private int _artifactType = 255;
        public int ArtifactType
        {
            get => _artifactType;
            set => SetField(ref _artifactType, value);
        }

        public string FileExtensions
        {
            get => _fileExtensions;
            set => SetField(ref _fileExtensions, value);
        }


        #region C-tor

        /// <summary>
        /// A public parameterless constructor is needed by XmlSerializer to create instances on
        /// load.
        /// </summary>
        public SignatureDescriptor()
        {
            
        }
        /// <summary>
        /// Gives the new descriptor a freshly generated guid.
        /// </summary>
        public SignatureDescriptor(string name, byte[] header, byte[] footer, string fileExtensions = null, int maxLength = 0)
            :this(System.Guid.NewGuid().ToString(), name, header, footer, fileExtensions, maxLength)
        {
            
        }

        public SignatureDescriptor(string guid, string name, byte[] header, byte[] footer, string fileExtensions = null, int maxLength = 0)
        {
            Guid = guid;
            Name = name;
            Header = header;
            Footer = footer;
            FileExtensions = fileExtensions;
            MaxLength = maxLength;
        }

        /// <summary>
        /// Copies guid, name, header, footer, extensions and max length; ArtifactType, Id and
        /// Deleted are not taken from the source.
        /// </summary>
        public SignatureDescriptor(ISignatureDescriptor sig)
            : this(sig.Guid, sig.Name, sig.Header, sig.Footer, sig.FileExtensions, sig.MaxLength)
        {

        }

        #endregion

        public string ToReadableString()
        {
            // Fields are separated by commas and bytes printed as spaced hex;
            // TryParseReadableString reads the first five fields back and ignores the trailing
            // ArtifactType.
            return $"{Guid}, {Name}, {Header.ToHexString(" ", true)}, {Footer.ToHexString(" ", true)}, {FileExtensions}, {ArtifactType}";
        }

        /// <summary>
        /// a «b3aafbb6-d50b-4b96-89f6-a822dc338f0c, aim chats base, 01 00 00 00 5f 4e 00 00 04 00 08 50 00  0b, 7c 00 7c 0b 00 49 00, 15»
        /// </summary>
        public static bool TryParseReadableString(string signatureReadableString, out SignatureDescriptor signatureDescriptor)
        {
            signatureDescriptor = null;
            SignatureDescriptor sigdesc = null;
            bool retVal;
            try
            {
                // Null or empty input fails with a null out value.
                if (String.IsNullOrEmpty(signatureReadableString))
                {
                    return false;
                }

                // Fields by position are guid, name, header, optional footer and optional
                // extensions; a name or extension list that itself contains a comma shifts every
                // later field.
                var splittedByColonData = signatureReadableString.Split(',');
                // At least guid, name and header are required; "g, n, 01 02" yields three parts
                // and a null footer.
                if (splittedByColonData.Length < 3)
                {
                    return false;
                }

                // Any exception from hex parsing or construction is caught below and reported as
                // false.
                byte[] header = splittedByColonData[2].Trim().ParseHexString();
                byte[] footer = splittedByColonData.Length > 3 ? splittedByColonData[3].Trim().ParseHexString() : null;

                sigdesc = new SignatureDescriptor(
                    splittedByColonData[0].Trim(),
                    splittedByColonData[1].Trim(),
                    header,
                    footer);

                if (splittedByColonData.Length > 4)
                {
                    sigdesc.FileExtensions = splittedByColonData[4].Trim();
                }

                retVal = true;
            }
            catch
            {
                retVal = false;
            }

            // The out value stays null whenever the descriptor was not built, and ArtifactType
            // keeps its default.
            signatureDescriptor = sigdesc;
            return retVal;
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
            // Skipping equal values avoids notifying bindings when nothing changed.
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
