/*
 * Distinguishes two image decorator kinds, Overlay and Content, numbered 0 and 1.
 */
namespace EvidenceCenter.Analyzers.Images
{
  public enum ImageDecoratorType
  {
    Overlay = 0,
    Content = 1,
  }
}
