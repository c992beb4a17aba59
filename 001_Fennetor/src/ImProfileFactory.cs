/*
 * Extension helpers that build ImProfile objects for a messenger searcher from a file, directory
 * or path. Account and display names come from explicit arguments, the volume's contact record or
 * its disk information, and fall back to the item's own name. Every profile carries the searcher's
 * messenger type and the searcher cast to IProfileSearchStrategy. That cast throws if the searcher
 * does not implement the interface.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.DataModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennetor.Core.DataModel.Disk;
using Fennetor.IO;

internal static class ImProfileFactory
{
   internal static ImProfile CreateFromFile(this IMessengerProfile profile, FileInfo file, IVolume context, string account = "", string displayName = "", string alternateAccount = "", string fallbackAccount = "")
   {
      return CreateFromFileSystemInfo(profile, file, context, account, displayName, alternateAccount, fallbackAccount);
   }

   internal static ImProfile CreateFromDirectory(this IMessengerProfile profile, DirectoryInfo directory, IVolume context, string account = "", string displayName = "")
   {
      return CreateFromFileSystemInfo(profile, directory, context, account, displayName, "", "");
   }

   /// <summary>
   /// If the volume has a contact, its DisplayName is used only when at least one identifier field
   /// is non-empty. If there is no contact, the disk's phone number is used instead. An empty
   /// result, or one that NameMatcher finds equal to the transformed text, falls back to the item
   /// name. For example, a contact with every identifier empty leaves the value empty, so the item
   /// name is returned.
   /// </summary>
   private static string GetAccountName(FileSystemInfo item, IVolume context)
   {
      string value = string.Empty;
      Contact contact = DiskSource.GetContact(context.Id);
      if (contact != null)
      {
         string[] value2 = new string[]
         {
            contact.Uin,
            contact.Phone1,
            contact.Phone2,
            contact.PhoneHome,
            contact.PhoneOffice,
            contact.Email,
            contact.Email2,
            contact.Nick
         };
         if (value2.Any((string s) => !string.IsNullOrEmpty(s)))
         {
            value = contact.DisplayName;
         }
      }
      else
      {
         IDiskInformation iDiskInformation = context.GetDiskInformation();
         // Missing disk information gives null, which the empty check below sends to the item
         // name.
         value = ((iDiskInformation != null) ? iDiskInformation.PhoneNumber : ((string)null));
      }
      if (string.IsNullOrEmpty(value))
      {
         return GetName(item);
      }
      if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 2), value))
      {
         return GetName(item);
      }
      return value;
   }

   private static string GetName(FileSystemInfo item)
   {
      return item.Name;
   }

   private static ImProfile CreateFromFileSystemInfo(this IMessengerProfile profile, FileSystemInfo item, IVolume context, string account = "", string displayName = "", string alternateAccount = "", string fallbackAccount = "")
   {
      // The derived account name is used only when all four optional strings are empty.
      if (string.IsNullOrEmpty(account) && string.IsNullOrEmpty(displayName) && string.IsNullOrEmpty(alternateAccount) && string.IsNullOrEmpty(fallbackAccount))
      {
         return CreateFromStrings(profile, item.FullName, GetAccountName(item, context), context);
      }
      string name = GetName(item);
      // An empty account takes the display name. For example, account "" with displayName "Bob"
      // gives account "Bob".
      string profileAccount = string.IsNullOrEmpty(account) ? displayName : account;
      return new ImProfile(profile.GetMessengerType(), (IProfileSearchStrategy)profile, item.FullName, name, profileAccount, displayName, context.Id);
   }

   internal static ImProfile CreateFromStrings(this IMessengerProfile profile, string path, string name, IVolume context = null)
   {
      // Without a volume context the profile's volume id is 0.
      return new ImProfile(profile.GetMessengerType(), (IProfileSearchStrategy)profile, path, name, (context == null) ? 0 : context.Id);
   }

   internal static ImProfile CreateFromFileWithNames(this IMessengerProfile profile, FileInfo file, string accountId, string displayName, IVolume context)
   {
      string name = GetName(file);
      // Precedence: accountId first, then displayName used as both account and display name, then
      // the file name alone.
      if (!string.IsNullOrEmpty(accountId))
      {
         return new ImProfile(profile.GetMessengerType(), (IProfileSearchStrategy)profile, file.FullName, name, accountId, displayName, accountId, context.Id);
      }
      if (!string.IsNullOrEmpty(displayName))
      {
         return new ImProfile(profile.GetMessengerType(), (IProfileSearchStrategy)profile, file.FullName, name, displayName, displayName, context.Id);
      }
      return new ImProfile(profile.GetMessengerType(), (IProfileSearchStrategy)profile, file.FullName, name, context.Id);
   }

   internal static ImProfile CreateFromFileWithAccount(this IMessengerProfile profile, FileInfo file, string account, string displayName, string accountId, IVolume context)
   {
      // An empty account, or one NameMatcher finds equal to accountId, defers to the name-based
      // builder. Otherwise account, display name and accountId are all kept as separate values.
      if (string.IsNullOrEmpty(account))
      {
         return CreateFromFileWithNames(profile, file, accountId, displayName, context);
      }
      if (NameMatcher.AreEqual(account, accountId))
      {
         return CreateFromFileWithNames(profile, file, accountId, displayName, context);
      }
      string name = GetName(file);
      return new ImProfile(profile.GetMessengerType(), (IProfileSearchStrategy)profile, file.FullName, name, account, displayName, accountId, context.Id);
   }
}
