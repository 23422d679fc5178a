/*
 * Builds one page of the how-to-play scroll view. The page's controller is a Localizer on a new
 * GameObject, given the key for its one-based page number and sized to match the canvas. The seven
 * subclasses add nothing of their own; each only passes its page index and canvas on to the base.
 */
using Renrebex.ColorSwitch.UI;
using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.Ui.Cell
{
    /// <summary>
    /// A page of how to play, as large as the canvas: its text is howtoplay.page1, howtoplay.page2 ...
    /// </summary>
    public class PageCellData : AbstractCellData
    {
        /// <summary>
        /// Each page copies this canvas's sizeDelta when its controller is built.
        /// </summary>
        private readonly RectTransform Canvas;

        public PageCellData(int pageIndex, RectTransform canvas)
        {
            PageIndex = pageIndex;
            Canvas = canvas;
        }

        public int PageIndex { get; private set; }

        protected override MonoBehaviour CreateCellController(Transform parent)
        {
            // PageIndex is zero-based, so index 0 gives the object name "Page1" and the key
            // "howtoplay.page1".
            var page = new GameObject("Page" + (PageIndex + 1));
            page.transform.SetParent(parent, false);
            var text = page.AddComponent<Localizer>();
            text.Localize("howtoplay.page" + (PageIndex + 1));
            ((RectTransform)page.transform).sizeDelta = Canvas.sizeDelta;
            return text;
        }
    }

    /// <summary>
    /// The type does not fix the page; its caller still chooses pageIndex, and that alone picks the
    /// text.
    /// </summary>
    public class PageCellDataOne : PageCellData
    {
        public PageCellDataOne(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }

    public class PageCellDataTwo : PageCellData
    {
        public PageCellDataTwo(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }

    public class PageCellDataThree : PageCellData
    {
        public PageCellDataThree(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }

    public class PageCellDataFour : PageCellData
    {
        public PageCellDataFour(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }

    public class PageCellDataFive : PageCellData
    {
        public PageCellDataFive(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }

    public class PageCellDataSix : PageCellData
    {
        public PageCellDataSix(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }

    public class PageCellDataSeven : PageCellData
    {
        public PageCellDataSeven(int pageIndex, RectTransform canvas) : base(pageIndex, canvas) { }
    }
}
