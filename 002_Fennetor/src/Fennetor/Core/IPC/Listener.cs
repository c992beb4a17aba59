namespace Fennetor.Core.IPC
{
	/// <summary>
	/// Receives channel events; implementations decide how each received message is handled.
	/// </summary>
	public abstract class Listener
	{
		/// <summary>
		///   Вызывается при успешном приеме сообщения
		/// </summary>
		/// <param name="message">принятое сообщение</param>
		public abstract void OnMessageReceived(Message message);

		/// <summary>
		///   Сообщает, что канал успешно соединен
		/// </summary>
		public abstract void OnChannelConnected();

		/// <summary>
		///   Извещает, что произошла ошибка во время соединения
		/// </summary>
		/// <param name="errorMsg"> текст сообщения об ошибке</param>
		public abstract void OnChannelError(string errorMsg = "");

		/// <summary>
		///   Сообщает, что было получено плохое сообщение
		/// </summary>
		/// <param name="message">полученное сообщение</param>
		public abstract void OnBadMessageReceived(Message message);
	}
}
