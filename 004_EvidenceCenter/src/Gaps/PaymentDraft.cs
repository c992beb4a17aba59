/// <summary>The account, provider, title and note a saved payment favourite is made from.</summary>
public sealed class PaymentDraft
{
    private readonly string account;
    private readonly string provider;
    private readonly string title;
    private readonly string note;

    public PaymentDraft(string account, string provider, string title, string note)
    {
        this.account = account;
        this.provider = provider;
        this.title = title;
        this.note = note;
    }

    public string GetAccount() => account;

    public string GetProvider() => provider;

    public string GetTitle() => title;

    public string GetNote() => note;
}
