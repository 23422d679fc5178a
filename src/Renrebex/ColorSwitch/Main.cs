using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch
{
    /// <summary>
    /// The start: the component the engine creates first. It registers itself and creates the
    /// game's managers.
    /// </summary>
    public class Main : MonoBehaviour
    {
        public CSUniverseData Universe { get; private set; }

        private void Awake()
        {
            Manager<Main>.Instance = this;
            Universe = CSUniverseData.Load();
        }
    }
}
