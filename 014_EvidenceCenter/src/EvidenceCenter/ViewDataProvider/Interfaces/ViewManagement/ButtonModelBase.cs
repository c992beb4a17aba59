/*
 * Button model whose id, caption and click command are fixed at construction, plus an Enabled flag
 * set through the base class's SetAndNotify.
 */
using System.Windows.Input;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{

    public class ButtonModelBase : NotifyPropertyChangedBase, IButtonModel
    {
        public int Id { get; }
        public string DisplayName { get; }
        public ICommand OnClickCommand { get; }

        public ButtonModelBase(int  id, string displayName, ICommand onClickCommand)  
        {
            Id = id;
            DisplayName = displayName;
            OnClickCommand = onClickCommand;
        }

        
        /// <summary>
        /// Buttons start enabled.
        /// </summary>
        private bool _enabled = true;

        public bool Enabled
        {
            get => _enabled;
            set => SetAndNotify(ref _enabled, value);
        }
    }
}
