/*
 * Keeps a list of page cells laid out side by side, each one screen wide. It moves the scroll
 * rect's horizontal normalized position to the target page, either at once or at SnappingSpeed per
 * second in Update. When a drag ends, it picks the nearest page from the released position and
 * snaps there. After a jump, or when a snap reaches its page, RefreshView despawns every cell
 * except the target and spawns the target under the content. OnSnappingEnded fires only when an
 * animated move arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// A horizontal scroll view of pages, one cell a page, each as wide as the screen. It snaps to its
    /// target cell, at once or moving there, settles on the nearest page when a drag ends, and keeps
    /// only the target cell spawned.
    /// </summary>
    public class ScrollViewController : MonoBehaviour
    {
        [SerializeField]
        private DraggableScrollRect ScrollRect;

        /// <summary>
        /// Measured in normalized units per second: at 4, a snap across the whole strip, from 0 to
        /// 1, takes a quarter second.
        /// </summary>
        [SerializeField]
        private float SnappingSpeed = 4f;

        private readonly List<AbstractCellData> Cells = new List<AbstractCellData>();
        /// <summary>
        /// Set by CenterOnCellAnimated. Cleared when Update reaches the target, or when
        /// CenterOnCell jumps, so a jump cancels a running snap.
        /// </summary>
        private bool Snapping;

        public event Action OnSnappingEnded;

        public int TargetIndex { get; private set; }

        public int Count
        {
            get { return Cells.Count; }
        }

        public AbstractCellData this[int index]
        {
            get { return Cells[index]; }
        }

        private void Awake()
        {
            // Maps the released position to the nearest index: with 5 cells, x 0.6 gives
            // round(2.4) = 2. Passing true spawns that target and despawns the others before the
            // move starts.
            ScrollRect.OnDragEnded += () => CenterOnCellAnimated(Mathf.RoundToInt(ScrollRect.normalizedPosition.x * (Cells.Count - 1)), true);
        }

        public ScrollRect GetScrollRect()
        {
            return ScrollRect;
        }

        public void Add(AbstractCellData cellData)
        {
            Cells.Add(cellData);
        }

        public void Clear()
        {
            foreach (AbstractCellData cellData in Cells)
            {
                if (cellData.IsSpawned)
                {
                    cellData.Despawn();
                }
            }
            Cells.Clear();
        }

        public void CenterOnCell(int index)
        {
            // The clamp sends -1, which is what IndexOf returns for an unknown cell, to the first
            // page. With no cells the index is 0.
            TargetIndex = Mathf.Clamp(index, 0, Mathf.Max(Cells.Count - 1, 0));
            Snapping = false;
            ScrollRect.normalizedPosition = TargetPosition();
            RefreshView();
        }

        public void CenterOnCell(AbstractCellData cellData)
        {
            CenterOnCell(Cells.IndexOf(cellData));
        }

        public void CenterOnCellAnimated(int index, bool refreshView)
        {
            TargetIndex = Mathf.Clamp(index, 0, Mathf.Max(Cells.Count - 1, 0));
            // When refreshView is false, the spawned cells stay as they are until Update finishes
            // the move and refreshes.
            Snapping = true;
            if (refreshView)
            {
                RefreshView();
            }
        }

        /// <summary>
        /// Centres on the cell that holds the given transform.
        /// </summary>
        public void CenterOnNonCellRectTransform(RectTransform target)
        {
            for (int i = 0; i < Cells.Count; i++)
            {
                // Only spawned cells have a controller transform to test against. A target inside
                // an unspawned page is therefore not found, and nothing moves.
                if (Cells[i].IsSpawned && target != null && target.IsChildOf(Cells[i].CellControllerRef.transform))
                {
                    CenterOnCell(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Spawns the target cell and despawns the others.
        /// </summary>
        public void RefreshView()
        {
            // The content is as wide as all the pages together: 3 cells on a 1080-pixel-wide
            // screen give 3240.
            ScrollRect.content.sizeDelta = new Vector2(Cells.Count * Screen.width, Screen.height);
            for (int i = 0; i < Cells.Count; i++)
            {
                if (i != TargetIndex && Cells[i].IsSpawned)
                {
                    Cells[i].Despawn();
                }
            }
            // This check covers the empty list, where TargetIndex 0 has no cell to spawn.
            if (TargetIndex < Cells.Count && !Cells[TargetIndex].IsSpawned)
            {
                Cells[TargetIndex].Spawn(ScrollRect.content);
            }
        }

        private Vector2 TargetPosition()
        {
            // The position is the index divided by the last index: with 5 cells, index 3 gives
            // 0.75. A single cell, or none, sits at 0.
            return new Vector2(Cells.Count > 1 ? TargetIndex / (float)(Cells.Count - 1) : 0f, 0f);
        }

        private void Update()
        {
            if (!Snapping)
            {
                return;
            }

            Vector2 target = TargetPosition();
            float x = Mathf.MoveTowards(ScrollRect.normalizedPosition.x, target.x, SnappingSpeed * Time.deltaTime);
            // The vertical position is forced to 0 on every step.
            ScrollRect.normalizedPosition = new Vector2(x, 0f);
            if (Mathf.Approximately(x, target.x))
            {
                Snapping = false;
                RefreshView();
                if (OnSnappingEnded != null)
                {
                    OnSnappingEnded();
                }
            }
        }
    }
}
