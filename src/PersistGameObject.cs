/*
 * Keeps one object per key alive across scene loads. The first Awake for a key marks its
 * GameObject DontDestroyOnLoad, records it in the static dictionary and calls OnPersistInit on
 * each component that implements IPersistAwake. Any later object with the same key, such as the
 * copy in a reloaded scene, destroys itself. The key falls back to the GameObject name when the
 * serialized key is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class PersistGameObject : MonoBehaviour
{
    public interface IPersistAwake
    {
        void OnPersistInit(PersistGameObject persist);
    }

    public static Dictionary<string, PersistGameObject> persists = new Dictionary<string, PersistGameObject>();
    [SerializeField] private string _key = "";
    public string key
    {
        get
        {
            if (_key == "")
            {
                _key = gameObject.name;
            }
            return _key;
        }
        set { _key = value; }
    }

    [ContextMenu("Test()")]
    public void Test()
    {
        Debug.Log("key "+key);
    }

    void Awake()
    {
        if (!persists.ContainsKey(key))
        {
            DontDestroyOnLoad(this.gameObject);
            persists.Add(key, this);

            // Trigger awake methods
            foreach (var component in GetComponents<Component>())
            {
                IPersistAwake awakeComponent = component as IPersistAwake;
                if (awakeComponent != null)
                {
                    awakeComponent.OnPersistInit(this);
                }
            }
        }
        else
        {
            // The duplicate never receives OnPersistInit, so its components do not overwrite
            // static instances.
            Destroy(this.gameObject);
        }
    }

}
