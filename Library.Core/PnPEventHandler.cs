/*
 * Signature for callbacks that take a PnPEventArgs and return nothing.
 */
namespace Library.Core
{
    public delegate void PnPEventHandler(PnPEventArgs e);
}
