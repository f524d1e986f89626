/*
 * Names the two link kinds a connection can use: RS232 and USB.
 */
namespace Library.Core
{
    public enum Protocol
    {
        RS232,
        USB
    }
}
