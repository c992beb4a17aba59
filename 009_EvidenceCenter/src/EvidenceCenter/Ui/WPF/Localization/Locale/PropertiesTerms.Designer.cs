namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class for looking up localized strings, etc.
    /// </summary>
#pragma warning disable CS1591 // Компилятор не выдал предупреждение о ненайденных XML-комментариях

    public static partial class PropertiesTerms
    {
        /// <summary>
        /// Looks up a localized string similar to Save images with checked EXIF information to database.
        /// </summary>
        public static string SaveCheckedImagesToDatabase
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveCheckedImagesToDatabase");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Allows to save a picture to a database&lt;br&gt; &lt;br&gt; These pictures can be distinguished by a tick in a &quot;Save image to database&quot; field in the &quot;Property window&quot;&lt;br&gt; &lt;br&gt; Sometimes the tick maybe be lost. You can use a special module to restore the tick to such pictures.&lt;br&gt; &lt;br&gt; Please note the &quot;EXIF extractor&quot; module only restores ticks to pictures containing EXIF information..
        /// </summary>
        public static string SavePictureToDatabase
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavePictureToDatabase");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Text.
        /// </summary>
        public static string Text
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Text");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Face.
        /// </summary>
        public static string Face
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Face");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Detect text on a picture .
        /// </summary>
        public static string DetectText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Detect faces on a picture.
        /// </summary>
        public static string DetectFace
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectFace");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Bcc.
        /// </summary>
        public static string Bcc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Bcc");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Profile Photo.
        /// </summary>
        public static string ProfilePhoto
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfilePhoto");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Less false positives.
        /// </summary>
        public static string LessFalsePositives
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LessFalsePositives");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Medium false positives.
        /// </summary>
        public static string MediumFalsePositives
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MediumFalsePositives");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to More false positives.
        /// </summary>
        public static string MoreFalsePositives
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MoreFalsePositives");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Extracting text from picture.
        /// </summary>
        public static string ExtractingTextFromPicture
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingTextFromPicture");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Improving pictures resolution and doing extraction again.
        /// </summary>
        public static string ImprovingPicturesResolutionAndDoingExtractionAgain
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImprovingPicturesResolutionAndDoingExtractionAgain");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Initializing text detection task.
        /// </summary>
        public static string InitializingTextDetectionTask
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InitializingTextDetectionTask");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Removing non-text areas and de-skewing picture.
        /// </summary>
        public static string RemovingNonTextAreasAndDeSkewingPicture
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemovingNonTextAreasAndDeSkewingPicture");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Verifying extracted text.
        /// </summary>
        public static string VerifyingExtractedText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VerifyingExtractedText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Estimating the total mailbox size....
        /// </summary>
        public static string EstimatingTheTotalMailBoxSize
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EstimatingTheTotalMailBoxSize");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Allocated Space .
        /// </summary>
        public static string AllocatedSpace
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllocatedSpace");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Unallocated Space.
        /// </summary>
        public static string UnallocatedSpace
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnallocatedSpace");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Welcome to {0}.
        /// </summary>
        public static string WelcomeTo0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WelcomeTo0");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Picture.
        /// </summary>
        public static string Picture
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Picture");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Time.
        /// </summary>
        public static string Time
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Time");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Cannot open file &apos;{0}&apos;.
        /// </summary>
        public static string CannotOpenFile0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotOpenFile0");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Hex Viewer.
        /// </summary>
        public static string HexViewer
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HexViewer");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Attachments.
        /// </summary>
        public static string Attachments
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Attachments");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Email.
        /// </summary>
        public static string Email
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Email");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Email.
        /// </summary>
        public static string EmailUnderscore
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Email_Underscore");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to First name.
        /// </summary>
        public static string FirstName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Last name.
        /// </summary>
        public static string LastName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Recipient Id.
        /// </summary>
        public static string RecipientId
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecipientId");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Credit Card Number.
        /// </summary>
        public static string CreditCardNumber
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCardNumber");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to IP Address.
        /// </summary>
        public static string IpAddress
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpAddress");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Workstation Name.
        /// </summary>
        public static string WorkstationName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WorkstationName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Phone number.
        /// </summary>
        public static string PhoneNumber
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneNumber");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Phone number.
        /// </summary>
        public static string PhoneNumberUnderscore
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneNumber_Underscore");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Phone Number.
        /// </summary>
        public static string PhoneNumber2
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneNumber2");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Messages.
        /// </summary>
        public static string Messages
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Messages");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Name.
        /// </summary>
        public static string Name
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Name");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Name.
        /// </summary>
        public static string NameX
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NameX");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Screen name.
        /// </summary>
        public static string ScreenName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Coordinates.
        /// </summary>
        public static string Coordinates
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Coordinates");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Creation time.
        /// </summary>
        public static string CreationTimeLocal
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreationTimeLocal");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Creation time UTC.
        /// </summary>
        public static string CreationTimeUtc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreationTimeUtc");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Creation time UTC.
        /// </summary>
        public static string CreationTimeUtcDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreationTimeUtcDescription");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Default profile.
        /// </summary>
        public static string DefaultProfile
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DefaultProfile");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Description.
        /// </summary>
        public static string Description
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Description");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Description.
        /// </summary>
        public static string DescriptionUnderscore
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Description_Underscore");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Favorites count.
        /// </summary>
        public static string FavoritesCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FavoritesCount");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Followers count.
        /// </summary>
        public static string FollowersCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FollowersCount");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Following.
        /// </summary>
        public static string Following
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Following");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Friends count.
        /// </summary>
        public static string FriendsCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FriendsCount");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Geo.
        /// </summary>
        public static string Geo
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Geo");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to In Reply To Screen Name.
        /// </summary>
        public static string InReplyToScreenName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InReplyToScreenName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to In Reply To Status Id.
        /// </summary>
        public static string InReplyToStatusId
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InReplyToStatusId");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to In Reply To User Id.
        /// </summary>
        public static string InReplyToUserId
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InReplyToUserId");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Listed count.
        /// </summary>
        public static string ListedCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ListedCount");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Location.
        /// </summary>
        public static string Location
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Location");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Location.
        /// </summary>
        public static string LocationUnderscore
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Location_Underscore");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Place.
        /// </summary>
        public static string Place
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Place");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Retweet count.
        /// </summary>
        public static string RetweetCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RetweetCount");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Source.
        /// </summary>
        public static string Source
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Source");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Statuses count.
        /// </summary>
        public static string StatusesCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StatusesCount");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to URLs.
        /// </summary>
        public static string Urls
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Urls");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to User Mentions.
        /// </summary>
        public static string UserMentions
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserMentions");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Registry.
        /// </summary>
        public static string Registry
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Registry");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Registry Artifacts.
        /// </summary>
        public static string RegistryArtifacts
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistryArtifacts");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to General.
        /// </summary>
        public static string General
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_General");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Value.
        /// </summary>
        public static string Value
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Value");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to File type.
        /// </summary>
        public static string FileType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileType");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to By type order.
        /// </summary>
        public static string ByTypeOrder
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ByTypeOrder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Order.
        /// </summary>
        public static string Order
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Order");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Application.
        /// </summary>
        public static string Application
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Application");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Last path.
        /// </summary>
        public static string LastPath
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastPath");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Profile GUID.
        /// </summary>
        public static string ProfileGuid
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfileGuid");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Profile Name.
        /// </summary>
        public static string ProfileName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfileName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Autoconfig IP Address.
        /// </summary>
        public static string AutoconfigIpAddress
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutoconfigIpAddress");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Autoconfig Subnet Mask.
        /// </summary>
        public static string AutoconfigSubnetMask
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutoconfigSubnetMask");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Default Gateway.
        /// </summary>
        public static string DefaultGateway
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DefaultGateway");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to DHCP&apos;s IP Address.
        /// </summary>
        public static string DhcpIpAddress
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpIpAddress");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Dhcp Lease Obtained Utc  .
        /// </summary>
        public static string DhcpLeaseObtainedUtc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpLeaseObtainedUtc");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Dhcp Lease Obtained Local  .
        /// </summary>
        public static string DhcpLeaseObtainedLocal
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpLeaseObtainedLocal");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to DHCP Server.
        /// </summary>
        public static string DhcpServer
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpServer");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to DHCP&apos;s Subnet Mask.
        /// </summary>
        public static string DhcpSubnetMask
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpSubnetMask");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to DNS Server.
        /// </summary>
        public static string DnsServer
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DnsServer");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Subnet Mask.
        /// </summary>
        public static string SubnetMask
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SubnetMask");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The time when the IP Address leasing terminates.
        /// </summary>
        public static string TheTimeWhenTheIpAddressLeasingTerminates
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TheTimeWhenTheIpAddressLeasingTerminates");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The time when the IP Address was leased by DHCP Server.
        /// </summary>
        public static string TheTimeWhenTheIpAddressWasLeasedByDhcpServer
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TheTimeWhenTheIpAddressWasLeasedByDhcpServer");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Contacts.
        /// </summary>
        public static string Contacts
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Contacts");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Conversation threads.
        /// </summary>
        public static string ConversationThreads
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConversationThreads");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Hash Password.
        /// </summary>
        public static string PasswordHash
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordHash");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to UserId.
        /// </summary>
        public static string UserId
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserId");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Active player.
        /// </summary>
        public static string ActivePlayer
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ActivePlayer");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Album Link.
        /// </summary>
        public static string AlbumLink
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AlbumLink");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Album Name.
        /// </summary>
        public static string AlbumName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AlbumName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Channel.
        /// </summary>
        public static string Channel
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Channel");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Creator.
        /// </summary>
        public static string Creator
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Creator");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Files.
        /// </summary>
        public static string Files
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Files");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Photos.
        /// </summary>
        public static string Photos
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Photos");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Player Name.
        /// </summary>
        public static string PlayerName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PlayerName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to All artifact types.
        /// </summary>
        public static string AllArtifactTypes
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllArtifactTypes");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Treat as a regex.
        /// </summary>
        public static string TreatAsARegex
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TreatAsARegex");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Recipient Photo.
        /// </summary>
        public static string RecipientPhoto
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecipientPhoto");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to SenderId.
        /// </summary>
        public static string SenderGuid
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SenderGuid");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Sender Photo.
        /// </summary>
        public static string SenderPhoto
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SenderPhoto");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Taken At.
        /// </summary>
        public static string TakenAt
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TakenAt");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Author.
        /// </summary>
        public static string Author
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Author");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Artist.
        /// </summary>
        public static string Artist
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Artist");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Direction.
        /// </summary>
        public static string Direction
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Direction");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Case Number.
        /// </summary>
        public static string CaseNumber
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseNumber");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Reader/Drive Model.
        /// </summary>
        public static string DriveModel
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveModel");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Evidence Number.
        /// </summary>
        public static string EvidenceNumber
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidenceNumber");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to RAM-memory image.
        /// </summary>
        public static string RamMemoryImage
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RamMemoryImage");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Not parsed trail.
        /// </summary>
        public static string NotParsedTrail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotParsedTrail");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Task is finished successfully.
        /// </summary>
        public static string TaskIsFinishedSuccessfully
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskIsFinishedSuccessfully");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Task is canceled.
        /// </summary>
        public static string TaskIsCanceled
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskIsCanceled");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Task is failed to complete.
        /// </summary>
        public static string TaskIsFailedToComplete
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskIsFailedToComplete");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Task is finished with errors.
        /// </summary>
        public static string TaskIsFinishedWithErrors
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskIsFinishedWithErrors");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The {0} task has unknown completion status. Steps history length = {1}.
        /// </summary>
        public static string InvalidTaskStatus0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InvalidTaskStatus0");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The following error occurred:.
        /// </summary>
        public static string TheFollowingErrorOccured
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TheFollowingErrorOccured");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Body PlainText.
        /// </summary>
        public static string BodyPlainText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BodyPlainText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Body RTF.
        /// </summary>
        public static string BodyRtfText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BodyRtfText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Body HTML.
        /// </summary>
        public static string BodyHtmlText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BodyHtmlText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Body Plain Text Preview.
        /// </summary>
        public static string BodyPlainTextPreview
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BodyPlainTextPreview");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Body RTF Text Preview.
        /// </summary>
        public static string BodyRtfTextPreview
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BodyRtfTextPreview");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Body HTML Text Preview.
        /// </summary>
        public static string BodyHtmlTextPreview
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BodyHtmlTextPreview");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Main body encoding.
        /// </summary>
        public static string MainBodyEncoding
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MainBodyEncoding");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Date of sending.
        /// </summary>
        public static string DateOfSending
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateOfSending");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to HTTP headers.
        /// </summary>
        public static string HttpHeaders
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HttpHeaders");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to List of persons in &quot;BCC:&quot;.
        /// </summary>
        public static string ListOfPersonsInBcc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ListOfPersonsInBcc");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to List of persons in &quot;CC:&quot;.
        /// </summary>
        public static string ListOfPersonsInCc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ListOfPersonsInCc");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Request a read receipt.
        /// </summary>
        public static string RequestAReadReceipt
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RequestAReadReceipt");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Return path.
        /// </summary>
        public static string ReturnPath
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReturnPath");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Sent to.
        /// </summary>
        public static string SentTo
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SentTo");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Size of attachments (bytes).
        /// </summary>
        public static string SizeOfAttachmentsInBytes
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SizeOfAttachmentsInBytes");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Size of mail (bytes).
        /// </summary>
        public static string SizeOfMailInBytes
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SizeOfMailInBytes");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Size of mail.
        /// </summary>
        public static string SizeOfMailInBytesDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SizeOfMailInBytesDescription");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Size of attachments.
        /// </summary>
        public static string SizeOfAttachmentsInBytesDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SizeOfAttachmentsInBytesDescription");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Attachment names.
        /// </summary>
        public static string AttachmentNames
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachmentNames");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Browser.
        /// </summary>
        public static string Browser
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Browser");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Cache item.
        /// </summary>
        public static string CacheItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheItem");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Case.
        /// </summary>
        public static string Case
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Case");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Contact.
        /// </summary>
        public static string Contact
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Contact");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Device.
        /// </summary>
        public static string Device
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Device");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Folder.
        /// </summary>
        public static string Folder
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Folder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Importance.
        /// </summary>
        public static string Importance
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Importance");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Folder.
        /// </summary>
        public static string MailFolder
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailFolder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Name of the email folder.
        /// </summary>
        public static string NameOfTheEmailFolder
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NameOfTheEmailFolder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Emails number in email folder.
        /// </summary>
        public static string EmailsNumberInEmailFolder
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmailsNumberInEmailFolder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Name of the parent email  folder.
        /// </summary>
        public static string NameOfParentEmailFolder
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NameOfParentEmailFolder");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Priority.
        /// </summary>
        public static string Priority
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Priority");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Profile.
        /// </summary>
        public static string Profile
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Profile");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Receiver.
        /// </summary>
        public static string Receiver
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Receiver");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Registry artifact.
        /// </summary>
        public static string RegistryArtifact
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistryArtifact");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Subject.
        /// </summary>
        public static string Subject
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Subject");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Addresses.
        /// </summary>
        public static string Addresses
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Addresses");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Content Of The Web Page That Was Seen By The User.
        /// </summary>
        public static string ContentOfTheWebPageThatWasSeenByTheUser
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ContentOfTheWebPageThatWasSeenByTheUser");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory.
        /// </summary>
        public static string Directory
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Directory");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Expire Date.
        /// </summary>
        public static string ExpireDate
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpireDate");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Field Name.
        /// </summary>
        public static string FieldName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FieldName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to File.
        /// </summary>
        public static string File
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_File");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to First Visit Time.
        /// </summary>
        public static string FirstVisitTime
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstVisitTime");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Host.
        /// </summary>
        public static string Host
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Host");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to What the device was doing at some time.
        /// </summary>
        public static string ActivityType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ActivityType");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Extension Host.
        /// </summary>
        public static string ExtensionHost
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtensionHost");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Device Type.
        /// </summary>
        public static string DeviceType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceType");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Is Imputed.
        /// </summary>
        public static string IsImputed
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsImputed");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to In (+) / Out(-).
        /// </summary>
        public static string InOut
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_In_Out");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Host That Cookie Belongs To.
        /// </summary>
        public static string HostCookieBelongsTo
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HostCookieBelongsTo");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Host Name.
        /// </summary>
        public static string HostName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HostName");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Key.
        /// </summary>
        public static string Key
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Key");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Key Of The Cookie.
        /// </summary>
        public static string KeyOfTheCookie
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeyOfTheCookie");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Kind.
        /// </summary>
        public static string Kind
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Kind");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Last Visit Time.
        /// </summary>
        public static string LastVisitTime
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastVisitTime");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Last Write Time.
        /// </summary>
        public static string LastWriteTime
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastWriteTime");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Link.
        /// </summary>
        public static string Link
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Link");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Link Of The Site Which Was Typed By User.
        /// </summary>
        public static string LinkOfTheSiteWhichWasTypedByUser
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LinkOfTheSiteWhichWasTypedByUser");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Link To The Favorite Site.
        /// </summary>
        public static string LinkToTheFavoriteSite
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LinkToTheFavoriteSite");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Login To The Site.
        /// </summary>
        public static string LoginToTheSite
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoginToTheSite");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Miscellaneous.
        /// </summary>
        public static string Misc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Misc");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Modified Date.
        /// </summary>
        public static string ModifiedDate
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ModifiedDate");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Name Of The Favorite Item.
        /// </summary>
        public static string NameOfTheFavoriteItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NameOfTheFavoriteItem");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Page Content.
        /// </summary>
        public static string PageContent
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PageContent");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Page Title.
        /// </summary>
        public static string PageTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PageTitle");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Password To The Site.
        /// </summary>
        public static string PasswordToTheSite
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordToTheSite");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Path.
        /// </summary>
        public static string Path
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Path");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Secure.
        /// </summary>
        public static string Secure
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Secure");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Software.
        /// </summary>
        public static string Software
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Software");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to URL Of The Cached Item.
        /// </summary>
        public static string UrlOfTheCachedItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlOfTheCachedItem");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Value Of The Cookie.
        /// </summary>
        public static string ValueOfTheCookie
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ValueOfTheCookie");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Website Address URL.
        /// </summary>
        public static string WebsiteAddressUrl
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WebsiteAddressUrl");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Whether Cookie Is Secure Or Not.
        /// </summary>
        public static string WhetherCookieIsSecureOrNot
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhetherCookieIsSecureOrNot");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PC Encryption.
        /// </summary>
        public static string PCEncryption
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PCEncryption");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PD Analysis.
        /// </summary>
        public static string PDAnalysis
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PDAnalysis");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to PD Picture Recognized Text.
        /// </summary>
        public static string PDPictureRecognizedText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PDPictureRecognizedText");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Picture Recognized Text.
        /// </summary>
        public static string PictureRecognizedTextDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PictureRecognizedTextDescription");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Created at.
        /// </summary>
        public static string CreatedAt
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatedAt");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Created by.
        /// </summary>
        public static string CreatedBy
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatedBy");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Created by &apos;{0}&apos; at &apos;{1}&apos;.
        /// </summary>
        public static string CreatedBy0At1
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatedBy0At1");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Earlier first.
        /// </summary>
        public static string EarlierFirst
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EarlierFirst");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Data source.
        /// </summary>
        public static string DataSource
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSource");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Data source.
        /// </summary>
        public static string DataSourceDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSourceDescription");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Generated at.
        /// </summary>
        public static string GeneratedAt
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeneratedAt");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Generated by.
        /// </summary>
        public static string GeneratedBy
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeneratedBy");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Grouping.
        /// </summary>
        public static string Grouping
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Grouping");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Later first.
        /// </summary>
        public static string LaterFirst
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LaterFirst");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to None.
        /// </summary>
        public static string None
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_None");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Profile type.
        /// </summary>
        public static string ProfileType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfileType");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Report information.
        /// </summary>
        public static string ReportInformation
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReportInformation");
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Common information.
        /// </summary>
        public static string CommonInformation
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommonInformation");
            }
        }
    }
}
