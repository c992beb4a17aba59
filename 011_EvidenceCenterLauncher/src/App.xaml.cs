namespace EvidenceCenter.Launcher
{
    public partial class App
    {
    }
}
