using DbRepackLib;
using Stylet;

namespace EvidenceCenter.Ui.WPF.Model.Hash
{
    /// <summary>
    /// One row of the hash-set database list: the database and the row's check box, which marks it
    /// for deletion.
    /// </summary>
    public class HashSetModel : PropertyChangedBase
    {
        private bool _checked;

        public HashSetModel(HashsetDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public HashsetDescriptor Descriptor { get; }

        public bool Checked
        {
            get => _checked;
            set => SetAndNotify(ref _checked, value);
        }
    }
}
