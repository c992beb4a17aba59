public interface ITriageProfileSearcherFactory
{
    ITriageProfileSearcher CreateProfileSearcher(TaskLogger logger);
}
