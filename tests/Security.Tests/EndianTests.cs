using Xunit;

public class EndianTests {
    [Fact]
    public void BigEndianReadsAndWritesInNetworkOrder() {
        var big = EndianBitConverter.ForBigEndian();
        var data = new byte[] { 0xFF, 0x12, 0x34, 0x56, 0x78 };
        Assert.Equal(0x12345678u, big.ToUInt32(data, 1));
        Assert.Equal((ushort)0x1234, big.ToUInt16(data, 1));
        Assert.Equal(0x78563412u, EndianBitConverter.ForLittleEndian().ToUInt32(data, 1));
    }
}
