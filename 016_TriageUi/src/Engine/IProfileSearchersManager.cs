public interface IProfileSearchersManager
{
    ProfileSearcherInfo GetSearcherByDataTypeInfoId(int dataTypeInfoId);
}
