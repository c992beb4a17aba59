/*
 * Holds one call record as private fields behind plain get/set properties with no checks, so any
 * value, null strings included, is stored as given. Each public property is marked to be written
 * as an XML attribute rather than a child element, and the Serializable mark also lets binary
 * formatters copy the whole object.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia
{
    [Serializable()]
    public class CallInfo
    {
        private string otherContactUin;
        private string phoneAccountUin;
        private string text;
        private long duration;
        private DateTime date;
        private CallBoxType callBoxType;

        /// <summary>
        /// Kept out of formatter-based serialization; being internal, it is also skipped by
        /// XmlSerializer, which handles public members only, so it is lost on any round trip.
        /// </summary>
        [NonSerialized]
        internal string transientTag;

        [XmlAttribute]
        public string OtherContactUin
        {
            get
            {
                return otherContactUin;
            }
            set
            {
                this.otherContactUin = value;
            }
        }

        [XmlAttribute]
        public string PhoneAccountUin
        {
            get
            {
                return phoneAccountUin;
            }
            set
            {
                this.phoneAccountUin = value;
            }
        }

        [XmlAttribute]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                this.text = value;
            }
        }

        [XmlAttribute]
        public long Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }

        [XmlAttribute]
        public DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                this.date = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes this as the enum member's name in the attribute.
        /// </summary>
        [XmlAttribute]
        public CallBoxType CallBoxType
        {
            get
            {
                return callBoxType;
            }
            set
            {
                this.callBoxType = value;
            }
        }
    }
}
