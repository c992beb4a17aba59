/*
 * Exposes the geolocation and message fields of a carved data record as named properties. The four
 * coordinate properties load lazily: a getter whose backing field is null calls LoadGeolocation,
 * which fetches the GeolocationData record keyed by GeolocationDataId and fills all four fields at
 * once. The message properties hold no state of their own; each reads and writes a numbered
 * ExtraDetail slot, so the same value is visible under both names. LastModified is the one
 * message-style property with its own field.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Geolocation;

namespace ForensicCarver.KeyAbstractions.Data
{
    public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>,
        IDataAbstraction, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder
    {
        /// <summary>
        /// Longitude is kept in the field named latitudeValue, and LoadGeolocation writes the
        /// record's Longitude into that same field, so the getter and loader agree.
        /// </summary>
        public double? Longitude
        {
            get
            {
                // Null doubles as "not loaded", so a record with no stored longitude, or with no
                // geolocation record at all, triggers a fresh database lookup on every read.
                if (latitudeValue == null)
                    LoadGeolocation();

                return latitudeValue;
            }
            // Assigning null here makes the next read go back to the database instead of returning
            // null.
            set
            {
                latitudeValue = value;
            }
        }

        /// <summary>
        /// Latitude lives in latitudeValue2, which LoadGeolocation fills from the record's
        /// Latitude.
        /// </summary>
        public double? Latitude
        {
            get
            {
                // A load started here also overwrites Longitude, Altitude and Zoom, so a value set
                // earlier through one of those setters is replaced by the stored one.
                if (latitudeValue2 == null)
                    LoadGeolocation();

                return latitudeValue2;
            }
            set
            {
                latitudeValue2 = value;
            }
        }

        public double? Altitude
        {
            get
            {
                if (altitudeValue == null)
                    LoadGeolocation();

                return altitudeValue;
            }
            set
            {
                altitudeValue = value;
            }
        }

        /// <summary>
        /// Zoom is an integer backed by accuracyValue and copied from the record's Zoom.
        /// </summary>
        public int? Zoom
        {
            get
            {
                if (accuracyValue == null)
                    LoadGeolocation();

                return accuracyValue;
            }
            set
            {
                accuracyValue = value;
            }
        }

        /// <summary>
        /// Unlike the properties below, this value has its own field and is not touched by
        /// LoadGeolocation.
        /// </summary>
        public string LastModified
        {
            get
            {
                return lastModifiedValue;
            }
            set
            {
                lastModifiedValue = value;
            }
        }

        /// <summary>
        /// Uses slot ExtraDetail01; the following properties take ExtraDetail02 through
        /// ExtraDetail18 in order, one slot each, so changing a mapping changes which slot a name
        /// reads and writes, and any other code using that slot sees the change.
        /// </summary>
        public string LastAccessed
        {
            get
            {
                return ExtraDetail01;
            }
            set
            {
                ExtraDetail01 = value;
            }
        }

        public string SenderName
        {
            get
            {
                return ExtraDetail02;
            }
            set
            {
                ExtraDetail02 = value;
            }
        }

        public string EntryType
        {
            get
            {
                return ExtraDetail03;
            }
            set
            {
                ExtraDetail03 = value;
            }
        }

        public string Sender
        {
            get
            {
                return ExtraDetail04;
            }
            set
            {
                ExtraDetail04 = value;
            }
        }

        public string Recipient
        {
            get
            {
                return ExtraDetail05;
            }
            set
            {
                ExtraDetail05 = value;
            }
        }

        public string InterlocutorHash
        {
            get
            {
                return ExtraDetail06;
            }
            set
            {
                ExtraDetail06 = value;
            }
        }

        public string ReadFlag
        {
            get
            {
                return ExtraDetail07;
            }
            set
            {
                ExtraDetail07 = value;
            }
        }

        public string RecipientName
        {
            get
            {
                return ExtraDetail08;
            }
            set
            {
                ExtraDetail08 = value;
            }
        }

        public string MessageId
        {
            get
            {
                return ExtraDetail09;
            }
            set
            {
                ExtraDetail09 = value;
            }
        }

        public string Caller
        {
            get
            {
                return ExtraDetail10;
            }
            set
            {
                ExtraDetail10 = value;
            }
        }

        public string CopyTo
        {
            get
            {
                return ExtraDetail11;
            }
            set
            {
                ExtraDetail11 = value;
            }
        }

        public string SignedBy
        {
            get
            {
                return ExtraDetail12;
            }
            set
            {
                ExtraDetail12 = value;
            }
        }

        public string Topic
        {
            get
            {
                return ExtraDetail13;
            }
            set
            {
                ExtraDetail13 = value;
            }
        }

        public string Preview
        {
            get
            {
                return ExtraDetail14;
            }
            set
            {
                ExtraDetail14 = value;
            }
        }

        public string Labels
        {
            get
            {
                return ExtraDetail15;
            }
            set
            {
                ExtraDetail15 = value;
            }
        }

        /// <summary>
        /// Maps to ExtraDetail16; like its neighbours, the value passes through unchanged, with no
        /// parsing on read or write.
        /// </summary>
        public string Rest
        {
            get
            {
                return ExtraDetail16;
            }
            set
            {
                ExtraDetail16 = value;
            }
        }

        public string ChatName
        {
            get
            {
                return ExtraDetail17;
            }
            set
            {
                ExtraDetail17 = value;
            }
        }

        /// <summary>
        /// Last mapped slot, ExtraDetail18.
        /// </summary>
        public string Identities
        {
            get
            {
                return ExtraDetail18;
            }
            set
            {
                ExtraDetail18 = value;
            }
        }

        /// <summary>
        /// Fetches the geolocation record through DatabaseInstanceHelper by GeolocationDataId and
        /// copies its four values into the backing fields, replacing whatever they held.
        /// </summary>
        private void LoadGeolocation()
        {
            // The null-conditional reads below handle a null result: all four fields become null,
            // so the next getter call repeats this lookup.
            var location = DatabaseInstanceHelper.CreateInstance<GeolocationData>(GeolocationDataId, null);

            latitudeValue = location?.Longitude;
            latitudeValue2 = location?.Latitude;
            altitudeValue = location?.Altitude;
            accuracyValue = location?.Zoom;
        }
    }
}
