/*
 * Keeps controller states in memory, keyed by Name. Resolve registers a controller and loads it
 * right away. Dispose stores each registered controller's Save result and then forgets them, so a
 * later Resolve under the same Name gets that state back. ResetContext discards both the states
 * and the registrations.
 */
using System.Collections.Generic;
using Controllers;

namespace Managers
{
    public class PersistManager : IPersistManager
    {
        private readonly Dictionary<string, Dictionary<string, object>> states = new Dictionary<string, Dictionary<string, object>>();
        private readonly List<IPersistController> controllers = new List<IPersistController>();

        /// <summary>
        /// Remembers the controller and loads its saved state; firstLoad when none is saved.
        /// </summary>
        public void Resolve(IPersistController controller)
        {
            controllers.Add(controller);
            Dictionary<string, object> state;
            states.TryGetValue(controller.Name, out state);
            controller.Load(state, state == null);
        }

        public void ResetContext()
        {
            states.Clear();
            controllers.Clear();
        }

        public void Dispose()
        {
            foreach (var controller in controllers)
            {
                // If two controllers share a Name, the one saved later overwrites the other's
                // state.
                states[controller.Name] = controller.Save();
            }
            controllers.Clear();
        }
    }
}
