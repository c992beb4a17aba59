/*
 * A profile's display name, path, hash, time added, type and data-type id, plus IKeyAbstraction's
 * key type and Id; only DisplayName is settable.
 */
using System;
using System.Reflection;

namespace Fennetor.Core.DataModel.Profile
{
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
    public interface IProfile : IKeyAbstraction
    {
        string DisplayName { get; set; }

        string Path { get; }

        string Hash { get; }

        DateTime AddedAt { get; }

        ProfileType ProfileType { get; }

        int DataTypeInfoId { get; }
    }
}
