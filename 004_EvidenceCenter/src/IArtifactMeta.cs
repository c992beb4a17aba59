/*
 * Artifact metadata: account, comment, optional UTC expiry and an untyped payload.
 */
using System;

public interface IArtifactMeta
{
	IUserAccount Identity { get; }
	string Comment { get; }
	DateTime? ExpiresUtc { get; }
	object Payload { get; }
}
