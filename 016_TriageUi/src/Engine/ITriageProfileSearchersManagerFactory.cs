public interface ITriageProfileSearchersManagerFactory
{
    ITriageProfileSearchersManager CreateProfileSearchersManager();
}
