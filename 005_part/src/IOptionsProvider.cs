/*
 * Contract for reading, replacing and identifying the type of a BaseOptions object.
 */
using System;
using EvidenceCenter.Base.UI.Options;
#nullable enable

public interface IOptionsProvider
{
	BaseOptions GetOptions();

	void SetOptions(BaseOptions value);

	Type GetOptionsType();
}
