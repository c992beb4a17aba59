using System;

namespace EvidenceCenter.Base;

/// <summary> пароль из веб-браузера. </summary>
public interface IBrowserPassword : IBrowserArtifact
{
	/// <summary> Хост, к которому привязаны данные для входа в аккаунт. 
	/// Например: <c>example.com</c></summary>
	string Hostname { get; }

	/// <summary> Логин в аккаунте, который был запомнен браузером. </summary>
	string Login { get; }

	/// <summary> Пароль аккаунта, который был запомнен браузером. 
	/// Или зашифровано или в кодировке UTF-8</summary>
	string PasswordField { get; }
	
	/// <summary> Парольная фраза. </summary>
	string PassPhrase { get; }

	/// <summary> Поле в HTML-форме для ввода логина в аккаунт. </summary>
	string UserNameField { get; }

	/// <summary> Пароль расшифрован. </summary>
	bool Decrypted { get; }

	/// <summary> Дата, когда аккаунт создан в UTC. </summary>
	DateTime? CreatedTimeUtc { get; }

	/// <summary> Время последнего использования аккаунта в UTC. </summary>
	DateTime? LastUsedTimeUtc { get; }

	/// <summary> Дата, когда аккаунт был изменен в UTC. </summary>
	DateTime? ChangedTimeUtc { get; }

	/// <summary> Число обращений с этой формы </summary>
	int AccessCount { get; }
}
