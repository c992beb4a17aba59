using System.Collections.Generic;
using EvidenceCenter.Analyzers.Files.Encrypted;

namespace EvidenceCenter.Base;

/// <summary>
/// Password-protected document. Known or suggested passwords are kept here before Unprotect is
/// called.
/// </summary>
public interface IEncryptedDocument : IDbFile
{
    /// <summary> Описание сложности </summary>
    string ComplexityString { get; }

    /// <summary>
    /// Text list of the protection found on the document.
    /// </summary>
    string ProtectionFeatures { get; }

    /// <summary> Информация документа </summary>
    string TypeDetails { get; }


    /// <summary> Пароль для открытия защищенного документа</summary>
    string OpenPassword { get; set; }

    /// <summary>
    /// Settable so the unprotected copy can be recorded once it exists.
    /// </summary>
    string UnprotectedFilePath { get; set; }

    /// <summary>
    /// MD5 of the document as text.
    /// </summary>
    string Md5 { get; }

    /// <summary>Сложность снятия защиты.</summary>
    public UnprotectionComplexity Complexity { get; }

    /// <summary> Варианты восстановления </summary>
    string RecoveryOptions { get; }

    /// <summary> The type of the structure of the document. </summary>
    DocumentKind DocumentType { get; }

    /// <summary> Предлагаемые пароли для документа </summary>
    IList<string> Passwords { get; set; }

    /// <summary>
    /// Tries to remove the protection. OpenPassword and Passwords are expected to be filled in
    /// first.
    /// </summary>
    void Unprotect();
}
