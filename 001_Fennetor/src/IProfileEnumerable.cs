using Fennetor.Core;

/// <summary>
/// A profile source whose profiles are of type <typeparamref name="TProfile"/>.
/// </summary>
public interface IProfileEnumerable<out TProfile> : IProfileSearchStrategy where TProfile : IProfile
{
}
