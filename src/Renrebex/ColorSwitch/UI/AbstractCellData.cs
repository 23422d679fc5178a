using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// The data of one cell of a scroll view. While the cell is in view it has a controller, made by
    /// the data; its listeners hear when it is spawned and despawned.
    /// </summary>
    public abstract class AbstractCellData
    {
        public event Action<AbstractCellData> OnSpawn;
        public event Action<AbstractCellData> OnDespawn;

        public MonoBehaviour CellControllerRef { get; private set; }

        public bool IsSpawned
        {
            get { return CellControllerRef != null; }
        }

        protected abstract MonoBehaviour CreateCellController(Transform parent);

        public void Spawn(Transform parent)
        {
            CellControllerRef = CreateCellController(parent);
            if (OnSpawn != null)
            {
                OnSpawn(this);
            }
        }

        public void Despawn()
        {
            if (OnDespawn != null)
            {
                OnDespawn(this);
            }
            UnityEngine.Object.Destroy(CellControllerRef.gameObject);
            CellControllerRef = null;
        }
    }
}
