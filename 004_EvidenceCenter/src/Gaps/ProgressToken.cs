/// <summary>Callback that receives a segment of the stream where a registered signature was found.</summary>
public delegate void ProgressToken(SegmentTransfer segment);
