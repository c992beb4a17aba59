/*
 * Scores a picture's bitmap for skin content and flags the picture when the score reaches 0.5.
 * Initialize must run first, because EvaluatePicture uses the logger and status accumulator it
 * stores. EvaluatePicture gets a bitmap from the session, measures it, sets the Skin flag, logs
 * the score and counts a success.
 */
using System;
using System.Drawing;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.DataModel.Images.View;

public sealed class SkinPictureScorer : IPictureCollection, IPictureEvaluator<IPicture, Lazy<IBitmapFactory>, IBitmapSession>, IPictureProcessor<IPicture>, IPictureMetadata, IDisposable
{
	public const string SkinLabel = "Skin";

	/// <summary>
	/// Inclusive cutoff for the Skin flag, so a score of exactly 0.5 marks the picture as skin.
	/// </summary>
	private const decimal SkinThreshold = 0.5M;

	private ITaskLogger Logger { get; set; }

	private TaskStatusAccumulator Accumulator { get; set; }

	public string DisplayName => ProfileHelper.TransformText("", 4);

	public bool HasMore => false;

	public bool IsReadOnly => false;

	public string Description => ProfileHelper.TransformText("", 10);

	public bool Initialize(IAnalysisOptions options, Lazy<IBitmapFactory> context, IProgressSink settings, ITaskLogger logger, TaskStatusAccumulator accumulator)
	{
		Logger = logger;
		Accumulator = accumulator;
		return true;
	}

	public void ResetPicture(IPicture picture) =>
		picture.Skin = false;

	public void EvaluatePicture(IPicture file, IBitmapSession data, out bool ok, out string message)
	{
		// Outputs start as failure with an empty message, so every early return reports ok as
		// false.
		ok = false;
		message = string.Empty;
		if (!data.IsValid())
		{
			Accumulator.FailureOccurred();
			data.Load((IBasicLogger)Logger, file.FilePath);
			return;
		}

		Bitmap bitmap = data.Bitmap();
		try
		{
			if (bitmap == null)
			{
				data.Load((IBasicLogger)Logger, file.FilePath);
				return;
			}

			var skinLevel = _imageScorer.MeasureScore(bitmap);
			file.Skin = skinLevel >= SkinThreshold;
			ok = skinLevel > SkinThreshold;

			((IBasicLogger)Logger).Trace(ProfileHelper.TransformText("", 12), file.FilePath, skinLevel);
			Accumulator.SuccessItem();
		}
		finally
		{
			// Runs in finally so the bitmap is released even when scoring or logging throws.
			bitmap?.Dispose();
		}
	}

	public void Dispose()
	{
	}

	/// <summary>
	/// One scorer instance serves every EvaluatePicture call on this object.
	/// </summary>
	private readonly ImageScorer _imageScorer = new ImageScorer();
}
