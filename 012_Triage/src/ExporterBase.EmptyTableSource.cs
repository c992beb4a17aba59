public abstract partial class ExporterBase {
    /// <summary>
    /// A table source whose GetTable yields null, so the group supplies no table.
    /// </summary>
    protected class EmptyTableSource : ObjectGroup {
        public EmptyTableSource() : base("{37A9DE0F-0394-41B4-B435-7A50CC031BCD}") {
        }
        public override ITable GetTable() {
            return null;
        }
    }
}
