 /*
  * Four unsigned 32-bit words, laid out in order in exactly 16 bytes.
  */
 using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ABCDStruct {
    public uint A, B, C, D;
    /* sizeof = 16 */
}
