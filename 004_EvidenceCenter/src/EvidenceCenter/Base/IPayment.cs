/*
 * Base payment record whose account, parties, amount and provider are all strings.
 */
namespace EvidenceCenter.Base;

public interface IPayment : IProfileItemKeyAbstraction
{
    string Account { get; }
    string Sender { get; }
    string Recipient { get; }
    string Amount { get; }
    string Provider { get; }
}
