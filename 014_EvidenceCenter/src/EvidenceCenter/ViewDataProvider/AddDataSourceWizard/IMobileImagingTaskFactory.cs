/*
 * Creates mobile imaging jobs from one MobileAcquisitionOptions and a progress presenter. These
 * are a device image task, a main task, a Checkm8 Apple variant and a Kirin Android variant, each
 * returned as an IJob.
 */
using Fennetor.Core.Tasks;
using EvidenceCenter.Base.UI.Options.Acquisition.Mobile;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IMobileImagingTaskFactory
    {
        IJob CreateMobileDeviceImageTask(MobileAcquisitionOptions wizardOptions, ITasksProgressPresenter taskProgressProxy);
        IJob CreateMobileImageMainTask(MobileAcquisitionOptions wizardOptions, ITasksProgressPresenter taskProgressProxy);
        IJob CreateCheckm8AppleImageTask(MobileAcquisitionOptions wizardOptions, ITasksProgressPresenter taskProgressProxy);
        IJob CreateKirinAndroidImageTask(MobileAcquisitionOptions wizardOptions, ITasksProgressPresenter taskProgressProxy);
    }
}
