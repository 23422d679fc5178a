// Stand-in for the HyperCuro asset library: a reference to a prefab that is loaded when asked for.
// Prefabs are not written, so an instance is a new GameObject of the reference's name holding the
// asked component, whose serialized fields the engine stand-in fills.
using UnityEngine;

namespace HyperCuro {
    [System.Serializable]
    public class AssetReference {
        public string AssetName;

        public T Instantiate<T>(Transform parent) where T : Component {
            var instance = new GameObject(string.IsNullOrEmpty(AssetName) ? typeof(T).Name : AssetName);
            instance.transform.SetParent(parent, false);
            return instance.AddComponent<T>();
        }
    }
}
