/*
 * Each call asks the injected delegate for a fresh login view model, gives it the email and
 * password, and only then returns it, so callers never receive an instance without credentials.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog
{
    public class HuaweiCloudLoginViewModelFactory : IHuaweiCloudLoginViewModelFactory
    {
        private readonly Func<IHuaweiCloudLoginViewModel> _func;

        public HuaweiCloudLoginViewModelFactory(Func<IHuaweiCloudLoginViewModel> func)
        {
            _func = func;
        }

        public IHuaweiCloudLoginViewModel CreateViewModel(string email, string password)
        {
            var result = _func();
            // The delegate takes no arguments, so the credentials can only be passed after
            // creation.
            result.InitLogin(email, password);
            return result;
        }
    }
}
