/*
 * Contract for state that PersistManager stores under Name; Load receives null and firstLoad true
 * when nothing is stored.
 */
using System.Collections.Generic;

namespace Controllers
{
    public interface IPersistController
    {
        string Name { get; }
        Dictionary<string, object> Save();
        void Load(Dictionary<string, object> dictionary, bool firstLoad);
    }
}
