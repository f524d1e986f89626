namespace TelveNix
{
    /// <summary>
    /// The 4-pane layout: each enabled channel in its own pane.
    /// </summary>
    public class NorritroUCChannel_Quad : NorritroUCChannel_Single
    {
        public NorritroUCChannel_Quad() : base(4)
        {
        }
    }
}
