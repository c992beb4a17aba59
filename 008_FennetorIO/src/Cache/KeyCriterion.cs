namespace Fennetor.IO.Cache
{
    /// <summary>
    /// A condition on the cache tables: a column compared with a value, or two conditions joined.
    /// </summary>
    public abstract class KeyCriterion
    {
    }

    /// <summary>Column equals the value.</summary>
    public sealed class EqCriterion : KeyCriterion
    {
        private readonly string column;
        private readonly object value;

        public EqCriterion(string column, object value)
        {
            this.column = column;
            this.value = value;
        }
    }

    /// <summary>Column is lesser than or equal to the value.</summary>
    public sealed class LesserOrEqCriterion : KeyCriterion
    {
        private readonly string column;
        private readonly object value;

        public LesserOrEqCriterion(string column, object value)
        {
            this.column = column;
            this.value = value;
        }
    }

    /// <summary>Both conditions hold.</summary>
    public sealed class AndCriterion : KeyCriterion
    {
        private readonly KeyCriterion left;
        private readonly KeyCriterion right;

        public AndCriterion(KeyCriterion left, KeyCriterion right)
        {
            this.left = left;
            this.right = right;
        }
    }
}
