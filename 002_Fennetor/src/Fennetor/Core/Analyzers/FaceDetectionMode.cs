/*
 * Three face detection settings; LessFalsePositives is 0 and the default.
 */
namespace Fennetor.Core.Analyzers
{
    public enum FaceDetectionMode
    {
        LessFalsePositives,
        MediumFalsePositives,
        MoreFalsePositives
    }
}
