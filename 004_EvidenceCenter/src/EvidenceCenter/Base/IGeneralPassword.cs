using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Keychain or general password. The same secret may come as plain text, Base64 or hex, because it
/// might not decode as text.
/// </summary>
public interface IGeneralPassword : IProfileItemKeyAbstraction
{
    /// <summary> Тип пароля. </summary>
    DateKind PasswordType { get; }

    /// <summary> Для артефактов OSX. Атрибут класса, указывающий тип элемента, например сетевой или интернет-пароль </summary>
    string Class { get; }

    /// <summary> Для артефактов OSX. Атрибут учетной записи, указывающий имя пользователя. </summary>
    string Account { get; }

    /// <summary> Для артефактов OSX. Имя службы </summary>
    string Service { get; }

    /// <summary> Только для iOS артефактов. Группа привилегий </summary>
    string EntitlementGroup { get; }

    /// <summary> пароль </summary>
    string PasswordString { get; }

    /// <summary> Пароль в Base64. </summary>
    string PasswordBase64String { get; }

    /// <summary> Пароль в hex. </summary>
    string PasswordHexString { get; }

    /// <summary> Время создания пароля. </summary>
    DateTime CreationDate { get; }

    /// <summary> Время, когда пароль был изменен. </summary>
    DateTime ModificationDate { get; }

    /// <summary> Общее поле в Base64. </summary>
    string GenericFieldBase64String { get; }
}
