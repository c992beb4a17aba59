using System;
using System.ComponentModel;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel
{
    /// <summary>
    /// Members have no explicit values, so their numbers follow declaration order. Inserting a
    /// member shifts every later number.
    /// </summary>
    public enum ProductType
    {
        BEC,
        RA,
        TRIAGE,
        INCIDENTS
    }

    /// <summary>
    /// Every view model is both a screen and a conductor of other view models.
    /// </summary>
    public interface IViewModelBase : IScreen, IConductor<IViewModelBase>, INotifyPropertyChanged
    {
        /// <summary>
        /// Уникальный идентификатор экземпляра (отличается даже при выборе го же элемента в комбобоксе)
        /// </summary>
        Guid ModelGuid { get; }

        /// <summary>
        /// Валидны ли текущие данные ViewModel и его дочерних ViewModels
        /// </summary>
        bool IsValid { get; }
    }
}
