/// <summary>
/// Six 64-bit words held as plain public fields, 48 bytes in all.
/// </summary>
internal struct HashBlock
{
  public ulong Word0;
  public ulong Word1;
  public ulong Word2;
  public ulong Word3;
  public ulong Word4;
  public ulong Word5;
}
