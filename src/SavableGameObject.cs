/*
 * Saves and restores whether its GameObject is active through the scene persist manager. Awake
 * registers the object with Resolve, Save records activeSelf under "active", and Load applies that
 * flag unless it is the first load.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Controllers;
using Managers;

public class SavableGameObject : MonoBehaviour, IPersistController
{
    [Inject(Id = "ScenePersistManager")]
    protected IPersistManager _scenePersistManager;

    public string saveName;
    public string Name
    {
        get { return saveName; }
    }

    public void Load(Dictionary<string, object> dictionary, bool firstLoad = false)
    {
        if (!firstLoad)
        {
            // Expects a bool under "active"; a missing key throws KeyNotFoundException and another
            // type throws InvalidCastException.
            JackUtils.ControllActive(gameObject, (bool)dictionary["active"]);
        }
    }

    public Dictionary<string, object> Save()
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("active", gameObject.activeSelf);
        return dictionary;
    }

    private void Awake()
    {
        _scenePersistManager.Resolve(this);
    }
}
