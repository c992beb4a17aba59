/*
 * Wraps one shared messenger, WeakReferenceMessenger.Default, so every caller registers,
 * unregisters and sends on the same channels. A recipient gets a message only while it is
 * registered for that message type and, in the token overloads, an equal token. The messenger
 * holds recipients weakly, so registering does not keep them alive.
 */
using System;
using CommunityToolkit.Mvvm.Messaging;

namespace Base.Ui.WPF.Helpers;

public static class MessengerHelper
{
    /// <summary>
    /// Set once in the static constructor; senders and recipients meet only because both go through
    /// this single instance.
    /// </summary>
    private static readonly IMessenger CommonMessenger;

    static MessengerHelper()
    {
        CommonMessenger = WeakReferenceMessenger.Default;
    }

    public static void Register<TMessage>(IRecipient<TMessage> recipient)
      where TMessage : class
    {
        CommonMessenger.Register(recipient);
    }

    public static void Register<TMessage, TToken>(IRecipient<TMessage> recipient, TToken token)
      where TMessage : class
      where TToken : IEquatable<TToken>
    {
        CommonMessenger.Register(recipient, token);
    }

    public static void RegisterAll(object recipient)
    {
        CommonMessenger.RegisterAll(recipient);
    }

    public static void Unregister<TMessage>(IRecipient<TMessage> recipient)
      where TMessage : class
    {
        CommonMessenger.Unregister<TMessage>(recipient);
    }

    public static void Unregister<TMessage, TToken>(IRecipient<TMessage> recipient, TToken token)
      where TMessage : class
      where TToken : IEquatable<TToken>
    {
        CommonMessenger.Unregister<TMessage, TToken>(recipient, token);
    }

    public static void Send<TMessage>(TMessage message)
      where TMessage : class
    {
        CommonMessenger.Send(message);
    }

    public static void Send<TMessage, TToken>(TMessage message, TToken token)
      where TMessage : class
      where TToken : IEquatable<TToken>
    {
        CommonMessenger.Send<TMessage, TToken>(message, token);
    }
}
