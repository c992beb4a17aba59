/*
 * Immutable value pairing a group name with a sequential flag, both set once in the constructor.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public struct OperationGroup{
		private readonly string name;
		private readonly bool sequential;

		public OperationGroup(string name, bool isSequential)
		{
			sequential = isSequential;
			this.name = name;
		}

		public string Name {
			get{ return name; }
		}

		public bool IsSequential{
			get{ return sequential; }
		}
	}
}
