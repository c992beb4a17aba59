/*
 * Factory that builds a login dialog view model from an email and a password.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog
{
    public interface IHuaweiCloudLoginViewModelFactory
    {
        IHuaweiCloudLoginViewModel CreateViewModel(string email, string password);
    }
}
