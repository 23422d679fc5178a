/*
 * Displays a three-star rating through three star cells and reports each cell's state to an
 * optional callback. Awake empties all cells. UpdateStars then sets each cell and raises
 * OnStarReachedEventHandler with the index and whether that star is full.
 */
using Renrebex.Logic;
using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.Controller.Stars
{
    public class StarsElementController : BucketUpdateBehaviour
    {
        [SerializeField]
        StarCellController[] StarCellControllers = new StarCellController[3];

        [HideInInspector]
        public Action<int, bool> OnStarReachedEventHandler;

        protected override void Awake()
        {
            base.Awake();

            Reset();
        }

        public virtual void UpdateStars(int stars)
        {
            // Star k is full when stars > k, so 2 gives full, full, empty; 0 or less empties all
            // and 4 or more fills all. The callback fires for all three indices on every call, not
            // just the changed ones.
            UpdateStarVisibility(0, stars > 0);
            UpdateStarVisibility(1, stars > 1);
            UpdateStarVisibility(2, stars > 2);
        }

        protected virtual void UpdateStarVisibility(int starIndex, bool showStar)
        {
            if (showStar)
            {
                StarCellControllers[starIndex].SetFull();
            }
            else
            {
                StarCellControllers[starIndex].SetEmpty();
            }

            if (OnStarReachedEventHandler != null)
            {
                OnStarReachedEventHandler.Invoke(starIndex, showStar);
            }
        }

        public void Reset()
        {
            for (int i = 0; i < StarCellControllers.Length; i++)
            {
                StarCellControllers[i].SetEmpty();

                if (OnStarReachedEventHandler != null)
                {
                    OnStarReachedEventHandler.Invoke(i, false);
                }
            }
        }
    }
}
