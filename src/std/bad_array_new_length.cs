/*
 * Reserves 24 bytes, aligned to 8 by its single long field, for a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  internal struct bad_array_new_length
  {
    private long alignment;
  }
}
