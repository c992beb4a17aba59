/*
 * Holds the metadata of an Oxygen Forensics backup archive. The constructor reads the
 * Description2.dat entry from the archive into memory. Load then parses those bytes into a display
 * name and a property dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.Logging;
using Fennetor.IO.Archive;

public sealed class OxygenBackupInformation : IDiskInformation
{
    private const string DefaultDisplayName = "Oxygen Forensics backup";
    private const string DescriptionFileName = "Description2.dat";

    private readonly byte[] descriptionData;

    private string displayName;
    private IDictionary<string, string> properties;
    private readonly IBasicLogger logger;
    private string productName;
    private string productType;
    private string acquiryDate;
    private string softwareVersion;

    public string PhoneNumber
    {
        // Always an empty string, since the description carries no phone number.
        get { return ""; }
    }

    public string DisplayName
    {
        get { return displayName; }
        private set { displayName = value; }
    }

    public IDictionary<string, string> Properties
    {
        get { return properties; }
        private set { properties = value; }
    }

    public OxygenBackupInformation(ITaskLogger taskLogger, string archivePath)
    {
        logger = taskLogger;
        byte[] array = null;
        ZipHelper.UseFileStream(archivePath, "Description2.dat", delegate(Stream stream)
        {
            // If the delegate never runs, array stays null, and Load then keeps its defaults.
            array = new byte[stream.Length];
            stream.Read(array, 0, array.Length);
        }, true, false);
        descriptionData = array;
    }

    public void Load()
    {
        // A fresh dictionary on each call keeps a repeated Load from hitting duplicate-key errors
        // in Add.
        Properties = new Dictionary<string, string>();
        DisplayName = "Oxygen Forensics backup";
        if (descriptionData == null)
        {
            return;
        }
        ExceptionHelper.SafeLoggedHandler(logger, ReadDescription);
    }

    private void Parse(byte[] content)
    {
        // Empty tokens from CRLF pairs or runs of tabs are dropped, so indexes count only
        // non-empty fields.
        List<string> list = Encoding.UTF8.GetString(content).Split('\n', '\r', '\t').Where((string line) => !String.IsNullOrEmpty(line))
            .ToList();
        if (list.Count < 4)
        {
            // With fewer than four fields, every parsed value stays null.
            return;
        }
        productType = list[0];
        productName = list[2];
        // Keeps the text after the first '-', so "a-b" gives "b". Without a '-', IndexOf gives -1,
        // so the whole string is kept.
        acquiryDate = list[1].Substring(list[1].IndexOf('-') + 1);
        softwareVersion = list[3].Substring(list[3].IndexOf('=') + 1);
    }

    private void ReadDescription()
    {
        Parse(descriptionData);
        Properties.Add("Product Name", productName);
        // Falls back to the default name when parsing left productName null.
        DisplayName = productName ?? "Oxygen Forensics backup";
        Properties.Add("Product Type", productType);
        Properties.Add("Acquiry Date", acquiryDate);
        Properties.Add("Acquiry Software Version", softwareVersion);
    }
}
