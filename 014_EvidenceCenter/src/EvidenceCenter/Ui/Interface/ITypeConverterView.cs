/*
 * View side of a type converter. It raises events when the data to convert or its endianness
 * changes, receives the supported converter types each paired with a string, and is given each
 * converted value both as text and as bytes.
 */
using EvidenceCenter.Base.TypeConverting;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Ui.Interface
{
    public interface ITypeConverterView
    {
        event EventHandler<DataToConvertEventArgs> DataToConvertChanged;

        event EventHandler<DataEndiannessEventArgs> DataEndiannessChanged;

        void SetSupportedConverterTypes(IEnumerable<Tuple<SupportedConverterTypes, string>> types);

        void SetConvertedTypeValue(SupportedConverterTypes type, string value, byte[] binaryValue);
    }
}
