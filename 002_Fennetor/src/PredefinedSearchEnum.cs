using System;

// ReSharper disable once CheckNamespace
[Serializable]
public enum PredefinedSearchEnum
{
    /// <summary>
    /// Implicit values: inserting or reordering members changes the number stored for every later
    /// member.
    /// </summary>
    CreditCard, 
    Email,
    Url, 
    USASocialSecurityNumber, 
    PhoneNumber, 
    PostalCode, 
    MacAddress, 
    IpAddress, 
    Filepath,
    VideoLink, 
    BitcoinAddress,
    SearchEnginesResults,
    RuSnils,
    RuPassport,
    RuTaxpayerId,
    HumanNames,
    BadWords,
    DateTime,
    CityNames,
    CountryNames,
    TimeWords,
    LocationWords,
    DisposableEmails,
    SuspiciousWords,
    AdultSites,
    CloudApplications,
    DatingSites,
    P2PApplications,
    SocialNetworks,
    ChildPorn,
    SteganographyApps,
    Custom
}
