using System;

namespace EvidenceCenter.Base;

/// <summary> Установленное приложение. </summary>
public interface IInstalledApplication : IProfileItemKeyAbstraction
{
    /// <summary> Название приложения. </summary>
    string Name { get; }

    /// <summary>
    /// Display title, separate from Name.
    /// </summary>
    string Title { get; }

    /// <summary> Аккаунт, под которым оно было установлено. </summary>
    string Account { get; }

    /// <summary> Время в UTC, когда приложение было установлено. </summary>
    DateTime TimeUtc { get; }

    /// <summary> Версия приложения. </summary>
    string Version { get; }
}
