public interface IProfileSearchersManagerFactory
{
    IProfileSearchersManager Create();
}
