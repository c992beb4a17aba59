namespace FaceRegWrapper
{
    public enum XmlMode
    {
        Value2 = 2
    }
}
