/*
 * Lists six GoogleType cloud data sources; the Serializable attribute lets a value be serialized
 * along with the options that hold it.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud
{
    [Serializable]
    public enum GoogleType
    {
        Drive, Mail, Keep, Timeline, Sync, MyActivity
    }
}
