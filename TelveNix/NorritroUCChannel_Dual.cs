namespace TelveNix
{
    /// <summary>
    /// The 2-pane layout: each enabled channel in its own pane.
    /// </summary>
    public class NorritroUCChannel_Dual : NorritroUCChannel_Single
    {
        public NorritroUCChannel_Dual() : base(2)
        {
        }
    }
}
