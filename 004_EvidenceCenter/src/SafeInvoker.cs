/*
 * Runs caller delegates through ExceptionHelper's logged handlers and supplies the logger when the
 * caller gives none. The runner methods without a logger argument get one from GetLogger and
 * forward to a WithLogger variant. The Get variants take a fallback value for the handler to use.
 * The file also wraps byte arrays as formattable values and builds a FeaturesManager only when its
 * configuration is valid.
 */
using System;
using EvidenceCenter.Launcher.FeaturesManager;
using System.Runtime.ExceptionServices;
using Fennetor.Core.Logging;
using Fennetor.IO;

public static class SafeInvoker
{
    /// <summary>
    /// Every runner without a logger argument, GetOrDefault included through RunQuietly, ends up
    /// here, so changing this return redirects all of their logging.
    /// </summary>
    internal static IBasicLogger GetLogger()
    {
        return AppServices.SecondaryStore;
    }

    public static void Run(Action action, Action onError, Func<Exception, string> message = null)
    {
        RunWithLogger(GetLogger(), action, onError, message);
    }

    public static void RunFiltered(Action action, Func<Exception, bool> filter = null, Func<Exception, string> message = null)
    {
        RunFilteredWithLogger(GetLogger(), action, filter, message, false);
    }

    [HandleProcessCorruptedStateExceptions]
    public static void RunFilteredWithLogger(IBasicLogger logger, Action action, Func<Exception, bool> filter, Func<Exception, string> message = null, bool flag = false)
    {
        ExceptionHelper.SafeLoggedHandler(logger, action, filter, message, flag);
    }

    public static void RunWithLogger(IBasicLogger logger, Action action, Action onError = null, Func<Exception, string> message = null)
    {
        ExceptionHelper.SafeLoggedHandler(logger, action, onError, message, false);
    }

    public static void RunQuietly(Action action, Action onError = null)
    {
        RunQuietlyWithLogger(GetLogger(), action, onError);
    }

    public static void RunQuietlyWithLogger(IBasicLogger logger, Action action, Action onError)
    {
        ExceptionHelper.SafeLoggedFileHandler(logger, action, onError);
    }

    public static T Get<T>(Func<T> func, T defaultValue, Action onError = null, Func<Exception, string> message = null)
    {
        return GetWithLogger<T>(GetLogger(), func, defaultValue, onError, message);
    }

    public static T GetWithLogger<T>(IBasicLogger logger, Func<T> func, T defaultValue, Action onError = null, Func<Exception, string> message = null)
    {
        return ExceptionHelper.SafeLoggedHandler<T>(logger, func, defaultValue, onError, message);
    }

    public static T GetFiltered<T>(Func<T> func, T defaultValue, Func<Exception, bool> filter, Func<Exception, string> message)
    {
        return GetFilteredWithLogger<T>(GetLogger(), func, defaultValue, filter, message);
    }

    public static T GetFilteredWithLogger<T>(IBasicLogger logger, Func<T> func, T defaultValue, Func<Exception, bool> filter, Func<Exception, string> message)
    {
        return ExceptionHelper.SafeLoggedHandler<T>(logger, func, defaultValue, filter, message);
    }

    public static T GetOrDefault<T>(Func<T> func, T defaultValue = default(T))
    {
        T result = defaultValue;
        // The captured local is overwritten only after func returns, so if func throws, the
        // assignment never happens and defaultValue is returned.
        RunQuietly(() => result = func(), null);
        return result;
    }

    public static IFormattable AsFormattable(byte[] bytes, string format = null)
    {
        return new BytesFormatter(bytes, format);
    }

    /// <summary>
    /// Defers the byte-to-text conversion until ToString is called, so the work is only done if the
    /// value is actually formatted.
    /// </summary>
    private class BytesFormatter : IFormattable
    {
        private readonly byte[] bytes;
        private readonly string format;

        public BytesFormatter(byte[] bytes, string format = null)
        {
            this.bytes = bytes;
            this.format = format;
        }

        public override string ToString()
        {
            return TextUtil.FormatBytes(bytes, format, true);
        }

        /// <summary>
        /// Both arguments are ignored in favour of the format stored at construction, so with
        /// AsFormattable(bytes, "x"), the string $"{f:y}" still formats with "x".
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString();
        }
    }

    public static IFormattable FormatError(Exception exception)
    {
        return ExceptionHelper.FormatException(exception);
    }

    public static Exception UnwrapException(Exception exception)
    {
        return ExceptionHelper.UnpackTargetInvocationException(exception);
    }

    public static void RunLogged(Action action)
    {
        // The cast makes the null bind to the overload that takes an Action error callback rather
        // than the one that takes a Func<Exception, bool> filter.
        ExceptionHelper.SafeLoggedHandler(GetLogger(), () => action(), (Action)null, null, false);
    }
}

public static class FeaturesManagerFactory
{
    public static FeaturesManager Create()
    {
        var featureChecker = new FeaturesManager();

        // Returns null when the configuration is invalid, so callers must check for null before
        // using the result.
        if (featureChecker.IsConfigurationValid)
            return featureChecker;

        return null;
    }
}
