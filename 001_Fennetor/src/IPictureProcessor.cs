/// <summary>
/// Marks the evaluators that work on pictures of type <typeparamref name="TPicture"/>.
/// </summary>
public interface IPictureProcessor<TPicture>
{
}
