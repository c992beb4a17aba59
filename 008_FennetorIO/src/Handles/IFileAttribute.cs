/*
 * A single attribute of a file. It holds flags, name, type, id and size, and gives access to the
 * attribute's data through a file handle or its non-resident run layout.
 */
namespace Fennetor.IO.Handles
{
    public interface IFileAttribute
    {
        /// <summary>
        /// file attribute flag
        /// </summary>
        AttributeFlagEnum Flags { get; set; }

        /// <summary>
        /// Attribute name stream
        /// </summary>
        string Name { get; set; }

        AttributeTypeEnum AttrType { get; set; }

        ushort Id { get; set; }

        long Size { get; set; }

        /// <summary>
        /// Returns a handle over the attribute's contents.
        /// </summary>
        IManagedFileHandle OpenData();

        /// <summary>
        /// Returns the non-resident layout: its data runs and its allocated, initialized and
        /// compressed sizes.
        /// </summary>
        INonResidentAttributeDataDescription GetNonResident();

        bool IsData();
    }
}
