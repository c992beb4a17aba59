/// <summary>
/// Holds notification field-name keys whose values equal their own names, and maps ConnectionState2
/// values to platform notification kinds.
/// </summary>
public class NotificationFields {
   public const string ApplicationName = "ApplicationName";
   public const string LaunchArgument = "LaunchArgument";
   public const string Tag = "Tag";
   public const string Text = "Text";
   public const string PathsToPictures = "PathsToPictures";
   public const string DateUtc = "DateUtc";
   public const string ExpireDateUtc = "ExpireDateUtc";
   public const string NotificationType = "NotificationType";
   public const string ProfileId = "ProfileId";
   public const string DiskId = "DiskId";
   public const string Id = "Id";
   public const string ArtifactPath = "ArtifactPath";
}

public static class NotificationExtensions {
   public static string ToPlatformName(this ConnectionState2 item) {
      // Option1, Option2 and Option3 map to Badge, Tile and Toast; any other value falls through
      // to an empty string.
      switch (item) {
         case ConnectionState2.Option2: return "Tile";
         case ConnectionState2.Option1: return "Badge";
         case ConnectionState2.Option3: return "Toast";
      }
      return string.Empty;
   }
}
