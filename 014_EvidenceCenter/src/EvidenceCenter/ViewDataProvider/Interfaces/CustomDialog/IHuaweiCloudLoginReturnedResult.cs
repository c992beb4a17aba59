/*
 * Result contract for a cloud login dialog that adds the cookies it collected, as a list of
 * System.Net.Cookie.
 */
using System.Collections.Generic;
using System.Net;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog
{
    public interface IHuaweiCloudLoginReturnedResult : IReturnedResult
    {
        List<Cookie> NetCookies { get; }
    }
}
