/*
 * Apple device models numbered implicitly in declaration order, so iPhone_5, listed last, is 20,
 * and inserting a member earlier renumbers every later one.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums
{
    public enum AppleDevices
    {
        iPhone_5s,
        iPhone_SE,
        iPhone_6,
        iPhone_6_Plus,
        iPhone_6s,
        iPhone_6s_Plus,
        iPhone_7,
        iPhone_7_Plus,
        iPhone_8,
        iPhone_8_Plus,
        iPhone_X,
        iPad_Air,
        iPad_Mini_2,
        iPad_Mini_3,
        iPad_Mini_4,
        iPad_5,
        iPad_Pro_2_12y9,
        iPad_Pro_10y5,
        iPad_6,
        iPad_7,
        iPhone_5,
    }
}
