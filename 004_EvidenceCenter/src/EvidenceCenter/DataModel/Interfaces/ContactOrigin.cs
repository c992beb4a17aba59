namespace EvidenceCenter.DataModel.Interfaces
{
    public enum ContactOrigin
    {
        Unknown = 0,
        Code3 = 3,
        Code4 = 4,
        Code6 = 6,
        Code7 = 7
    }
}
