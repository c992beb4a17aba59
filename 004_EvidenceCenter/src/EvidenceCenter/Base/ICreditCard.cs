using System;

namespace EvidenceCenter.Base;

/// <summary> Данные кредитной карты </summary>
public interface ICreditCard : IProfileItemKeyAbstraction
{
    /// <summary> CVV код </summary>
    string Cvv { get; }

    /// <summary> Адрес </summary>
    string Address { get; }

    /// <summary> Имя карты </summary>
    string CardName { get; }

    /// <summary> Номер карты </summary>
    string CardNumber { get; }

    /// <summary> Учетная запись </summary>
    string Account { get; }

    /// <summary> Дата истечения </summary>
    DateTime ExpirationDateUtc { get; }

    /// <summary> Дата создания </summary>
    DateTime CreatedDateUtc { get; }

    /// <summary> Держатель карты </summary>
    string Cardholder { get; }
}
