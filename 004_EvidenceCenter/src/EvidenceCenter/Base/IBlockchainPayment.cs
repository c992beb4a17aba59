using System;

namespace EvidenceCenter.Base;

/// <summary> Транзакция - Блокчейн. </summary>
public interface IBlockchainPayment : IPayment
{
    /// <summary> Номер блока в blockchain </summary>
    string Block { get; }

    /// <summary> Идентификатор транзакции </summary>
    string Hash { get; }

    /// <summary> UTC время транзации (Биткоин).</summary>
    DateTime TimeUtc { get; }

    /// <summary> Локальное время транзации (Биткоин).</summary>
    DateTime TimeLocal { get; }
}
