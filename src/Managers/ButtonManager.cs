/*
 * Declares a class with no members; GameInstaller binds a new instance on each install.
 */
namespace Managers
{
    public class ButtonManager
    {
    }
}
