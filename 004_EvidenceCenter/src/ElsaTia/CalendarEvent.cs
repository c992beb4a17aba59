using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElsaTia
{
    /// <summary>
    /// Fields are left at their defaults, so strings start as null. XmlSerializer omits null string
    /// attributes, while the bool and DateTime attributes are always written.
    /// </summary>
    [Serializable]
    public class CalendarEvent
    {
        string recurrence;
        /// <summary>
        /// Iso8601 value of recurring rule or empty string.        
        /// </summary>
        [XmlAttribute]
        public String Recurrence
        {
            get { return recurrence; }
            set { recurrence = value; }
        }

        string organizer;
        /// <summary>
        /// The email (principal) id of the entity that is in control of the calendar object.
        /// </summary>
        [XmlAttribute]
        public String Organizer
        {
            get { return organizer; }
            set { organizer = value; }
        }

        string location;
        /// <summary>
        /// Value that specifies the location.
        /// </summary>
        [XmlAttribute]
        public String Location
        {
            get { return location; }
            set { location = value; }
        }

        string title;
        /// <summary>
        /// Title of the event.
        /// </summary>
        [XmlAttribute]
        public String Title
        {
            get { return title; }
            set { title = value; }
        }

        string description;
        /// <summary>
        /// Description of the event.
        /// </summary>
        [XmlAttribute]
        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        string service;
        [XmlAttribute]
        public String Service
        {
            get { return service; }
            set { service = value; }
        }

        string recurrenceDate;
        /// <summary>
        /// RecurrenceDate(s) in iso8601 format.
        /// </summary>
        [XmlAttribute]
        public String RecurrenceDate
        {
            get { return recurrenceDate; }
            set { recurrenceDate = value; }
        }

        string recurrenceRule;
        /// <summary>
        /// RecurrenceRule(s) in iso8601 format.
        /// </summary>
        [XmlAttribute]
        public String RecurrenceRule
        {
            get { return recurrenceRule; }
            set { recurrenceRule = value; }
        }

        /// <summary>
        /// XmlText puts the notes in the element's text content, so line breaks and long text do
        /// not have to fit inside an attribute value.
        /// </summary>
        string notes;
        /// <summary>
        /// Notes
        /// </summary>
        [XmlText]
        public String Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// Repeatable is stored on its own and is not derived from Recurrence or RecurrenceRule, so
        /// callers must keep the values consistent.
        /// </summary>
        bool repeatable;
        /// <summary>
        /// returns true if repeatable or false otherwise
        /// </summary>
        [XmlAttribute]
        public Boolean Repeatable
        {
            get { return repeatable; }
            set { repeatable = value; }
        }

        bool isAllDay;
        /// <summary>
        /// returns true if this is an all day event.
        /// </summary>
        [XmlAttribute]
        public Boolean IsAllDay
        {
            get { return isAllDay; }
            set { isAllDay = value; }
        }

        /// <summary>
        /// The Utc suffix is only a naming rule. The DateTime Kind is not checked, so callers must
        /// assign UTC values for the stored text to mean UTC.
        /// </summary>
        DateTime startTimeUtc;
        /// <summary>
        /// Starting time of the event.
        /// </summary>
        [XmlAttribute]
        public DateTime StartTimeUtc
        {
            get { return startTimeUtc; }
            set { startTimeUtc = value; }
        }

        DateTime endTimeUtc;
        /// <summary>
        /// Ending time of the event.
        /// </summary>
        [XmlAttribute]
        public DateTime EndTimeUtc
        {
            get { return endTimeUtc; }
            set { endTimeUtc = value; }
        }

        /// <summary>
        /// When unset, this stays at DateTime.MinValue and is still written as an attribute.
        /// </summary>
        DateTime lastDateUtc;
        /// <summary>
        /// Date of last occurrence.
        /// </summary>
        [XmlAttribute]
        public DateTime LastDateUtc
        {
            get { return lastDateUtc; }
            set { lastDateUtc = value; }
        }

        /// <summary>
        /// The list stays null until a caller assigns one.
        /// </summary>
        List<String> alarms;
        [XmlAttribute]
        public List<String> Alarms
        {
            get { return alarms; }
            set { alarms = value; }
        }

        /// <summary>
        /// This field is kept out of both XML and binary output, the same as transientLabel in
        /// BluetoothDevice.
        /// </summary>
        [NonSerialized]
        internal String transientCaption;
    }
}
