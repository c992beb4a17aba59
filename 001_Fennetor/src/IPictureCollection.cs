using System;

/// <summary>
/// A picture evaluator a search holds for its run and disposes after it.
/// </summary>
public interface IPictureCollection : IDisposable
{
}
