/*
 * Loads a list of entries once from a text file in the application folder, then reports which of
 * two email addresses, both or neither contain any listed entry.
 */
using System;
using System.IO;
using System.Linq;

public static class DisposableEmailFilter
{
    private const string DisposableEmailsFile = @"Search\DisposableEmails.txt";
    private static readonly String[] disposableEmailDomains;

    static DisposableEmailFilter()
    {
        var fileName = Path.Combine(Fennetor.IO.Path.ApplicationFolder, DisposableEmailsFile);
        // A missing file leaves the list empty, so every address is then classed as not
        // disposable.
        disposableEmailDomains = File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[] { };
    }

    public static Verdict Classify(string email1, string email2)
    {
        var firstIsDisposable = EmailIsDisposable(email1);
        var secondIsDisposable = EmailIsDisposable(email2);
        if (firstIsDisposable && secondIsDisposable)
            return Verdict.Both;
        if (firstIsDisposable)
            return Verdict.First;
        if (secondIsDisposable)
            return Verdict.Second;
        return Verdict.Neither;
    }

    private static bool EmailIsDisposable(string email)
    {
        if (string.IsNullOrEmpty(email))
            return false;
        // The match is a case-insensitive substring search over the whole address, not only the
        // part after the @.
        return disposableEmailDomains.Any(x => email.IndexOf(x, StringComparison.InvariantCultureIgnoreCase) >= 0);
    }
}
