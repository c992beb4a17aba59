/*
 * Serializable record of one detected face: its bounding box, landmark ranges, frontal flag,
 * probability, cluster and embedding, with four detection modes that start at XmlMode.Value2.
 */
using System;

namespace FaceRegWrapper
{
  [Serializable]
  public sealed class ExtractedFace
  {
    public int left;
    public int top;
    public int width;
    public int height;
    public PageRange leftEye;
    public PageRange rightEye;
    public PageRange nose;
    public PageRange leftMouth;
    public PageRange rightMouth;
    public bool frontalFace;
    public int probability;
    public int cluster;
    public float[] embedding;
    public XmlMode eyeDetection = XmlMode.Value2;
    public XmlMode noseDetection = XmlMode.Value2;
    public XmlMode mouthDetection = XmlMode.Value2;
    public XmlMode skinDetection = XmlMode.Value2;
  }
}
