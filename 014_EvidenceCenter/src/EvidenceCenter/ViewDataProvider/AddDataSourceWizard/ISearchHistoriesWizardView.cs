/*
 * Wizard view that is disposable and is shown as a dialog over a parent window, passed as object,
 * returning a DialogResult.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ISearchHistoriesWizardView : ISearchHistoriesWizard, IDisposable
    {
        DialogResult ShowAsDialog(object parentWindow);
    }
}
