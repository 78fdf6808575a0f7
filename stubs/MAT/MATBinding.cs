// Stand-in for the MAT (MobileAppTracking) attribution SDK's script binding: there is no tracking service here, so
// sessions are measured nowhere.
namespace MATSDK
{
    public static class MATBinding
    {
        public static void Init(string advertiserId, string conversionKey)
        {
        }

        public static void MeasureSession()
        {
        }
    }
}
