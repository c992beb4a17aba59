namespace EvidenceCenter.Base
{

	/// <summary>
	/// Направление передачи
	/// </summary>
	public enum IsSentType
	{
		/// <summary>
		/// Не определено (например, значение получить не удалось)
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Входящие и т.п.
		/// </summary>
		Incoming = 1,

		/// <summary>
		/// Исходящие и т.п.
		/// </summary>
		Outgoing = 2,
		Sent = 3,
		False = 4,
		True = 5,
		Inbox = 6
	}

}
