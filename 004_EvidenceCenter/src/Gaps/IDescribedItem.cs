/// <summary>A registry item that carries its own description columns; callers only test for it.</summary>
public interface IDescribedItem
{
}
