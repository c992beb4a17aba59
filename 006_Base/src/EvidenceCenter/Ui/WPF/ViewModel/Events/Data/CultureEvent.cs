using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    /// <summary>
    /// An event that has been pushed when client has changed the culture
    /// </summary>
    /// <seealso cref="global::Base.Ui.WPF.Events.CultureEventBase" />
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "ui")]
    [SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Validated externally")]
    public class CultureEvent : global::Base.Ui.WPF.Events.CultureEventBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CultureEvent" /> class.
        /// </summary>
        public CultureEvent() : base()
        {
        }
    }
}
