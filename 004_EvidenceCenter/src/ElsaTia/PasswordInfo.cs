/*
 * Records one saved login (address, user name, password and creation time) as a record that
 * XmlSerializer can read and write. All four values are written as attributes on a single element.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia
{
    [Serializable]
    public class PasswordInfo
    {
        string url;
        [XmlAttribute]
        public string URL
        {
            get { return url; }
            set { url = value; }
        }
        string userName;
        [XmlAttribute]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        string password;
        [XmlAttribute]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        DateTime creationTime;
        /// <summary>
        /// XmlSerializer writes this DateTime attribute in xs:dateTime text form.
        /// </summary>
        [XmlAttribute]
        public DateTime CreationTime
        {
            get { return creationTime; }
            set { creationTime = value; }
        }
    }
}
