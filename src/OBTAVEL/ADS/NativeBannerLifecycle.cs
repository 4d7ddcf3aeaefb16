/*
 * StaticAwake marks this type done with AwakeStatic, then registers a new instance as a
 * ServiceFade receiver.
 */
namespace OBTAVEL.ADS
{
    public class NativeBannerLifecycle : ADS.Core.NativeBannerAdLifecycle
    {
        public NativeBannerLifecycle() : base()
        {

        }

        public static void StaticAwake()
        {
            AwakeStatic.Done(typeof(NativeBannerLifecycle));
            ServiceFade.AddReceiver(new NativeBannerLifecycle());
        }
    }
}
