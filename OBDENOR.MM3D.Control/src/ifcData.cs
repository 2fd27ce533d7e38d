/*
 * Pairs an integer sequence number with a string payload; the constructor sets both, and nothing
 * in the class changes them afterwards.
 */
namespace OBDENOR.MM3D.Control
{
    class ifcData
    {
        private int iSeq;
        private string cData;
        public ifcData(int ivSeq, string cvData)
        {
            iSeq = ivSeq;
            cData = cvData;
        }
        public int getSeq()
        {
            return iSeq;
        }
        public string getData()
        {
            return cData;
        }
    }
}
