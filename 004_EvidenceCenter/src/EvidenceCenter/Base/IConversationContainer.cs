using System.Collections.Generic;
using System.Data;

namespace EvidenceCenter.Base;

/// <summary>
/// Base for anything that groups conversations, such as contacts and threads.
/// </summary>
public interface IConversationContainer : IProfileItemKeyAbstraction
{
    /// <summary> Логин пользователя (у разных сервисов разное имя)
    /// <list type="bullet">
    ///     <item><description>LJ Login для LiveJournal</description></item>
    ///     <item><description>Link</description></item>
    ///     <item><description>Name</description></item>
    /// </list>
    /// </summary>
    string DisplayName { get; }

    /// <summary>Get origin type of this conversation container</summary>
    ReportLevel Origin { get; }
    
    /// <summary>Blocked</summary>
    bool Blocked { get; set; }

    /// <summary> Заголовок </summary>
    string GetTitle();

    /// <summary> Получить все соответствующие беседы для этого контакта при указанной транзакции </summary>
    /// <param name="transaction">Транзакция </param>
    /// <returns>Найденные в БД разговоры</returns>
    IReadOnlyList<IConversation> GetConversations(IDbTransaction transaction);
}
