/*
 * Records one search string and its date as a record that XmlSerializer can read and write, with
 * both values written as attributes.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia
{
    [Serializable]
    public class SearchInfo
    {
        string search;
        [XmlAttribute]
        public string Search
        {
            get { return search; }
            set { search = value; }
        }

        DateTime date;
        [XmlAttribute]
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
    }
}
