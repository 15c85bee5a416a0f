/*
 * Plain data holder with five public string fields and one byte field, no logic.
 */
namespace UHFDemo
{
    class RealTimeTagData
    {
        public string strPc;
        public string strEpc;
        public string strRssi;
        public string strCarrierFrequency;
        public string strTid;
        public byte btAntId;
    }
}
