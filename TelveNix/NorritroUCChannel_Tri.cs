namespace TelveNix
{
    /// <summary>
    /// The 3-pane layout: each enabled channel in its own pane.
    /// </summary>
    public class NorritroUCChannel_Tri : NorritroUCChannel_Single
    {
        public NorritroUCChannel_Tri() : base(3)
        {
        }
    }
}
