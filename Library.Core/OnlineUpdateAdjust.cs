/*
 * Stores one seconds count, starting at zero, which SetSecsToAdjust writes and GetSecsToAdjust
 * reads back.
 */
namespace Library.Core
{
    class OnlineUpdateAdjust
    {
        private int secsToAdjust;

        public OnlineUpdateAdjust()
        {
            secsToAdjust = 0;
        }

        public void SetSecsToAdjust(int secs)
        {
            secsToAdjust = secs;
        }

        public int GetSecsToAdjust()
        {
            return secsToAdjust;
        }
    }
}
