/*
 * Turns a data abstraction into a value of type T.
 */
using EvidenceCenter.Base;

public interface IDataConverter<T>
{
	T Convert(IDataAbstraction data);
}
