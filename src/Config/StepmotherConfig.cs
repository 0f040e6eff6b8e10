/*
 * Holds SlowStepmother, which defaults to 1; GameInstaller binds one shared instance.
 */
namespace Config
{
    public class StepmotherConfig
    {
        public float SlowStepmother = 1;
    }
}
