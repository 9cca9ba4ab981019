/*
 * Sizes a native C++ class at 24 bytes; its lone long field sets 8-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  internal struct exception
  {
    private long alignment;
  }
}
