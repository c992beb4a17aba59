/*
 * Gives each kind of data column a fixed integer identity, covering message and sender fields,
 * profile and social fields, file and folder fields, and URL, thread and event fields. Every
 * member has an explicit value, so a member's number does not depend on where it sits in the list.
 * The numbers run from 1 to 122 and skip 2, 3, 39, 83 and 115.
 */
using System;

namespace ForensicCarver.KeyAbstractions.Data
{
    /// <summary>
    /// An enum value is serialized as its underlying integer, so changing any number below changes
    /// what existing serialized data decodes to.
    /// </summary>
    [Serializable]
    public enum ColumnId
    {
        /// <summary>
        /// Values start at 1, so default(ColumnId), which is 0, matches no member.
        /// </summary>
        Interlocutor=1,
     
        /// <summary>
        /// The values 2 and 3 are unused; casting either one to ColumnId yields an unnamed value
        /// for which Enum.IsDefined returns false.
        /// </summary>
        Type=4,

        Message=5,
        TalkId=6,  
        ConversationId=7,  
        SenderId=8,  
        MessageParameters=9, 
        InterlocutorUID=10,  
        Url=11, 
        LastModified=12,
        LastAccessed=13,
        SenderName=14,  
        EntryType=15, 
        Sender=16, 
        Recipient=17, 
        InterlocutorHash=18,  
        Read=19, 
        RecipientName=20, 
        MessageId=21, 
        Caller=22,  
        CopyTo=23,  
        SignedBy=24,  
        Topic=25,  
        Preview=26,  
        Labels=27, 
        Rest=28, 
        ChatName=29, 
        Identities=30, 
        Participants=31, 
        Reason=32, 
        Account=33, 
        Protocol=34,  
        UTF8Data=35, 
        UnicodeData=36, 
        FileName=37, 
        FileSize=38,
        /// <summary>
        /// The value 39 is skipped. A member added after Bcc without an explicit value would get 41
        /// and share that number with ProfilePhoto.
        /// </summary>
        Bcc=40,

        ProfilePhoto=41,  
        Email=42,  
        FirstName=43,
        LastName=44,
        RecipientId=45,  
        Name=46,  
        ScreenName=47,  
        Description=48,  
        DefaultProfile=49,  
        Following=50,  
        CreationTime=51,
        FollowersCount=52,  
        FriendsCount=53,  
        ListedCount=54,  
        FavoritesCount=55,  
        RetweetCount=56,  
        StatusesCount=57,  
        Location=58,  
        Place=59,  
        Geo=60,  
        Coordinates=61,  
        Source=62,  
        Favorited=63,  
        Urls=64,
        UserMentions=65,  
        InReplyToUserId=66,  
        InReplyToScreenName=67, 
        InReplyToStatusId=68,  
        FieldValue=69, 
        Channel=70,  
        PlayerName=71,
        SenderGuid=72, 
        ActivePlayer=73,
        SenderPhoto=74,
        RecipientPhoto=75,
        AlbumLink=76, 
        AlbumName=77,  
        TakenAt=78,  

        Photos=79,
        Files=80,
        Creator=81,
        Path=82, 
        /// <summary>
        /// The value 83 is skipped between Path and CommentCount.
        /// </summary>
        CommentCount=84, 
        FolderId=85, 
        CreatorName=86, 
        CreatorId=87, 
        LastModifierId=88, 
        LastModifierName=89, 
        ChildCount=90, 
        SharingLevel=91,
        PublishTimeUtc=92, 
        UpdateTimeUtc=93, 
        EditTimeUtc=94,  
        ContentType=95, 
        Author=96, 
        ModifiedByMeTimeUtc=97, 
        LastModifiedBy=98, 
        LastViewedTimeUtc=99, 
        Md5Checksum=100, 
        SuggestedFileName=101,  
        FolderName=102, 
        FilesCount=103, 
        FoldersCount=104, 
        AlternateTrackerUrls=105, 
        Status=106, 
        IsFriend=107,  
        VisitCount=108,  
        UrlTitle=109,  
        TypedCount=110,  
        Json=111, 
        ToGender=112,  
        FromGender=113,  
        Category=114,  
        /// <summary>
        /// The value 115 is skipped between Category and SearchTerm.
        /// </summary>
        SearchTerm=116, 
        UrlCategory=117, 
        SearchEngineType=118, 


        ThreadId=119,  
        StatusId=120,  
        EventId=121,  
        EventQualifiers=122 

    } 
 
} 
