/*
 * Each call asks the injected delegate for a new verification-method view model and fills it with
 * the available method names before returning it, so every caller gets its own ready-to-use
 * instance.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog.Microsoft365
{
    public class Microsoft365VerificationMethodViewModelFactory : IMicrosoft365VerificationMethodViewModelFactory
    {
        private readonly Func<IMicrosoft365VerificationMethodViewModel> _func;

        public Microsoft365VerificationMethodViewModelFactory(Func<IMicrosoft365VerificationMethodViewModel> func)
        {
            _func = func;
        }

        public IMicrosoft365VerificationMethodViewModel CreateViewModel(List<string> availableMethods)
        {
            var result = _func();
            // The list is passed as given, so an empty or null list reaches InitChoice unchanged.
            result.InitChoice(availableMethods);
            return result;
        }
    }
}
