/*
 * Gives a native C++ class a 24-byte layout with 8-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  internal struct bad_alloc
  {
    private long alignment;
  }
}
