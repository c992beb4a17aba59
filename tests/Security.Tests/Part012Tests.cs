using QuestPDF.Infrastructure;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// 012: the layout rules of the export's report cells.
    /// </summary>
    public class Part012Tests
    {
        [Fact]
        public void CellAlignment_TakesOnlyTheAxesTheOwnerSets()
        {
            // The owner cell centres its content horizontally and says nothing about the
            // vertical axis.
            var owner = new SheetCell();
            var ownerAlignment = new AlignmentSettings();
            ownerAlignment.SetHorizontalAlignment(HorizontalAlignment.Center);
            owner.SetParent(ownerAlignment);
            var picture = new SheetCell();
            var pictureAlignment = new AlignmentSettings();
            pictureAlignment.SetVerticalAlignment(VerticalAlignment.Bottom);
            picture.SetParent(pictureAlignment);

            owner.GetParent().CopyFrom(picture);

            Assert.Equal(HorizontalAlignment.Center, pictureAlignment.GetHorizontalAlignment());
            Assert.Equal(VerticalAlignment.Bottom, pictureAlignment.GetVerticalAlignment());

            // A cell without alignment settings, or an element that is no cell, is left alone.
            var bare = new SheetCell();
            owner.GetParent().CopyFrom(bare);
            owner.GetParent().CopyFrom("text");
            Assert.Null(bare.GetParent());
        }
    }
}
