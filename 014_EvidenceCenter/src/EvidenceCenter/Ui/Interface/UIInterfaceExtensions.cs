/*
 * Defines two read-only event argument types: one carries the endianness chosen for data, and the
 * other carries the byte array to convert.
 */
using System;

namespace EvidenceCenter.Ui.Interface
{
    public class DataEndiannessEventArgs : EventArgs
    {
        private readonly EvidenceCenter.Base.TypeConverting.Endianness endiannes;

        public DataEndiannessEventArgs(EvidenceCenter.Base.TypeConverting.Endianness endiannes)
        {
            this.endiannes = endiannes;
        }

        public EvidenceCenter.Base.TypeConverting.Endianness Endiannes
        {
            get { return endiannes; }
        }
    }

    public sealed class DataToConvertEventArgs : EventArgs
    {
        private readonly byte[] dataToInspect;

        public DataToConvertEventArgs(byte[] dataToInspect)
        {
            // The array is stored as given, not copied, so any changes made by the sender or by
            // handlers are seen by both.
            this.dataToInspect = dataToInspect;
        }

        public byte[] DataToConvert
        {
            get { return dataToInspect; }
        }
    }
}
