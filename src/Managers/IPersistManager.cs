using Controllers;

namespace Managers
{
    /// <summary>
    /// Dispose, at the scene's unload, saves the controllers' states.
    /// </summary>
    public interface IPersistManager : System.IDisposable
    {
        void Resolve(IPersistController controller);
        void ResetContext();
    }
}
