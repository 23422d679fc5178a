/*
 * Shows the board and plays the rules' events on it, on its own clock. Play turns each event into
 * a pending entry timed against PlayTime and sorted by time, then by arrival. Dispatch runs from
 * Play and from every Update, and hands each entry that has come due to PlayEvent. Views come from
 * one pool per controller type, and Layers records them by layer and cell; Register and
 * RemoveBlockController keep that map in step with each view's data index. The touch handlers move
 * the hover piece, and on release they ask the rules to place the bucket piece: a refusal shakes
 * the block in the way, and an accepted move goes to GameManager.OnMovePlayed.
 */
using System;
using System.Collections.Generic;
using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using GraphicsPool = Renrebex.Graphics.Util.Pool.Pool;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// The board as the player sees it. In the space of its grid a cell is one unit, row 0 at the
    /// bottom and column 0 on the left; the grid is CellSize world units a cell, centred on the world's
    /// origin, which the board's camera looks at. A touch stops the hints, which start again when it
    /// places nothing.
    /// It keeps a view of each block of the rules' layers (taken from pools by the view's class),
    /// plays the rules' events on its own clock through those views, and takes the touches of play:
    /// the piece hovers under a dragging finger, and the cell a touch is lifted on gets the bucket
    /// piece, or the active power-up.
    /// </summary>
    public class GameBoardController : MonoBehaviour
    {
        /// <summary>
        /// World units per cell. Load scales Grid by this value, so grid-local coordinates are
        /// plain cell numbers.
        /// </summary>
        public const float CellSize = 0.75f;

        /// <summary>
        /// An event waiting on the board clock. Time is PlayTime at Play plus the event's
        /// StartTime, Order breaks ties, and CreateIndex is the cell a created block first appears
        /// on (null for any other event).
        /// </summary>
        private class PendingEvent
        {
            public float Time;
            /// <summary>
            /// List.Sort is not stable, so within one Play call Order keeps events that share a
            /// time in the order the rules listed them.
            /// </summary>
            public int Order;
            public BoardEventData Event;
            public PositionIndex CreateIndex;
        }

        /// <summary>
        /// Used to turn screen touches into rays for finding cells.
        /// </summary>
        [SerializeField]
        private Camera GameCamera;

        /// <summary>
        /// Resized in Load so that it covers every cell.
        /// </summary>
        [SerializeField]
        private BoxCollider BoardCollider;

        /// <summary>
        /// Parent of the views and the transform between cell numbers and world space.
        /// </summary>
        [SerializeField]
        private Transform Grid;

        /// <summary>
        /// Holds the inactive templates and the views that have gone back to their pools.
        /// </summary>
        [SerializeField]
        private Transform PoolHolder;

        /// <summary>
        /// The three sequences are set on the component, and the Play methods at the end of the
        /// class start them.
        /// </summary>
        [SerializeField]
        private RavenSequence UndertileShineSequence;

        [SerializeField]
        private RavenSequence GlassShineSequence;

        [SerializeField]
        private RavenSequence GoalsUIWobbleSequence;

        /// <summary>
        /// One map per layer key (Board, Undertile, Fire, Glass, Shifter, as LayerOf gives), each
        /// keyed by cell; Register keeps at most one view per cell in a layer.
        /// </summary>
        private readonly Dictionary<BlockType, Dictionary<PositionIndex, AbstractBlockController>> Layers =
            new Dictionary<BlockType, Dictionary<PositionIndex, AbstractBlockController>>();
        /// <summary>
        /// Spawn makes one inactive template and one pool for a controller type the first time it
        /// needs that type.
        /// </summary>
        private readonly Dictionary<Type, AbstractBlockController> Templates = new Dictionary<Type, AbstractBlockController>();
        private readonly Dictionary<Type, GraphicsPool> Pools = new Dictionary<Type, GraphicsPool>();
        /// <summary>
        /// Kept sorted by Time and then Order, so the front entry is always the next one due.
        /// </summary>
        private readonly List<PendingEvent> Pending = new List<PendingEvent>();
        /// <summary>
        /// Board clock in seconds since Load, advanced in Update.
        /// </summary>
        private float PlayTime;
        /// <summary>
        /// Latest PlayTime at which a started resolve or animation ends; it only grows until Load
        /// resets it.
        /// </summary>
        private float AnimEndTimestamp;
        /// <summary>
        /// PlayTime at which the current fly-in from the bucket ends.
        /// </summary>
        private float FlyInEndTimestamp;

        public int Rows { get; private set; }

        public int Columns { get; private set; }

        /// <summary>
        /// Events are left to play, or their animations still run.
        /// </summary>
        public bool IsPlaying
        {
            // True while events still wait, or while the clock has not reached the end of the
            // longest animation started so far.
            get { return Pending.Count > 0 || PlayTime < AnimEndTimestamp; }
        }

        public bool CanHint
        {
            get { return !IsPlaying; }
        }

        /// <summary>
        /// The placed piece is flying in from the bucket.
        /// </summary>
        public bool FlyInFromBucket { get; private set; }

        public bool FlyInFromBucketFast { get; private set; }

        private GameManager GameManager
        {
            get { return GameManager.Instance; }
        }

        private HoverBlockController Hover
        {
            get { return GameManager.GameUiController.HoverBlockController; }
        }

        /// <summary>
        /// Column becomes x and row becomes y; row 2, column 3 gives (3, 2, 0).
        /// </summary>
        public static Vector3 LocalPosition(PositionIndex index)
        {
            return new Vector3(index.Column, index.Row, 0f);
        }

        public Vector3 TilePosition(PositionIndex index)
        {
            // Grid's scale and offset turn the cell number into the world centre of that cell.
            return Grid.TransformPoint(LocalPosition(index));
        }

        /// <summary>
        /// The cell at a world position; null off the board.
        /// </summary>
        public PositionIndex TileIndex(Vector3 position)
        {
            // Only the x and y of the local point are read, so its depth does not matter.
            var local = Grid.InverseTransformPoint(position);
            // Rounds to the nearest cell centre: local (2.4, 0.6) gives row 1, column 2.
            var index = new PositionIndex(Mathf.RoundToInt(local.y), Mathf.RoundToInt(local.x));
            return index.Row >= 0 && index.Row < Rows && index.Column >= 0 && index.Column < Columns ? index : null;
        }

        private PositionIndex TouchedCell(PointerEventData eventData)
        {
            return TileIndex(GameCamera.ScreenPointToRay(eventData.position).origin);
        }

        /// <summary>
        /// Lays the board out for the level and shows what the rules loaded on it.
        /// </summary>
        public void Load(CSLevelData levelData, BoardEvents loadEvents)
        {
            foreach (var layer in Layers.Values)
            {
                // A copy of the values is walked, because RemoveBlockController takes entries out
                // of the same dictionary.
                foreach (var view in new List<AbstractBlockController>(layer.Values))
                {
                    RemoveBlockController(view);
                }
            }
            // Events and clocks left from the last level must not play on the new one.
            Pending.Clear();
            PlayTime = AnimEndTimestamp = FlyInEndTimestamp = 0f;
            Rows = levelData.Rows;
            Columns = levelData.Columns;
            Grid.localScale = new Vector3(CellSize, CellSize, 1f);
            // Centres the cells on the board's origin: 8 columns give x = -3.5 × 0.75 = -2.625 for
            // column 0, so column 7 sits at +2.625.
            Grid.localPosition = new Vector3(-(Columns - 1) / 2f * CellSize, -(Rows - 1) / 2f * CellSize, 0f);
            // The collider spans every cell, with CellSize on each side.
            BoardCollider.size = new Vector3(Columns * CellSize, Rows * CellSize, 1f);

            // Glass views come straight from the rules' glass data, not from the load events, and
            // each stands on its data's own index.
            var glass = GameManager.BoardLogic.GlassData;
            for (var row = 0; row < Rows; row++)
            {
                for (var column = 0; column < Columns; column++)
                {
                    if (glass[row][column] != null)
                    {
                        Spawn(glass[row][column], glass[row][column].Index);
                    }
                }
            }
            // Load events then start at clock 0.
            Play(loadEvents);
        }

        /// <summary>
        /// Plays the events from now on, each at its time in the resolve.
        /// </summary>
        public void Play(BoardEvents boardEvents)
        {
            // Worked out before queueing, because it needs the whole list of events.
            var createIndices = CreateIndices(boardEvents);
            foreach (var eventData in boardEvents.Events)
            {
                PositionIndex createIndex;
                // TryGetValue leaves createIndex null for every event that is not a create.
                createIndices.TryGetValue(eventData, out createIndex);
                // Times are relative to the current clock, so events can be added while earlier
                // ones still play.
                Pending.Add(new PendingEvent { Time = PlayTime + eventData.StartTime, Order = Pending.Count, Event = eventData, CreateIndex = createIndex });
            }
            Pending.Sort((a, b) => a.Time != b.Time ? a.Time.CompareTo(b.Time) : a.Order.CompareTo(b.Order));
            // Keeps IsPlaying true until the whole resolve ends, even when the last events are
            // short.
            SetAnimEndTimestamp(boardEvents.ResolveTime);
            // Events with StartTime 0 play in this same frame, without waiting for Update.
            Dispatch();
        }

        /// <summary>
        /// A created block's data is the one the rules go on with, so it tells where the block is at
        /// the end: where it was created is where its first move starts.
        /// </summary>
        private static Dictionary<BoardEventData, PositionIndex> CreateIndices(BoardEvents boardEvents)
        {
            var firstFrom = new Dictionary<BlockData, PositionIndex>();
            var createIndices = new Dictionary<BoardEventData, PositionIndex>();
            // Walking backwards, each move overwrites firstFrom for its block, so when a create is
            // reached the entry holds the From of that block's earliest move after the create.
            // Events [Create A, Move A c1->c2, Move A c2->c3] give firstFrom c2 and then c1, so A
            // spawns on c1.
            for (var i = boardEvents.Events.Count - 1; i >= 0; i--)
            {
                var move = boardEvents.Events[i] as MoveEventData;
                if (move != null)
                {
                    firstFrom[move.BlockData] = move.From;
                }
                var create = boardEvents.Events[i] as CreateEventData;
                if (create != null)
                {
                    PositionIndex from;
                    // A block created with no later move spawns on its data's index.
                    createIndices[create] = firstFrom.TryGetValue(create.BlockData, out from) ? from : create.BlockData.Index;
                    // Removed so an earlier create of the same data does not take the moves that
                    // follow this one.
                    firstFrom.Remove(create.BlockData);
                }
            }
            return createIndices;
        }

        public void SetAnimEndTimestamp(float duration)
        {
            // Max means a shorter later duration never pulls the end earlier: with the end at 5,
            // PlayTime 2 and duration 1, it stays 5.
            AnimEndTimestamp = Mathf.Max(AnimEndTimestamp, PlayTime + duration);
        }

        private void Update()
        {
            PlayTime += Time.deltaTime;
            // Advancing the clock first lets entries that came due in this frame play now.
            Dispatch();
            // Once PlayTime reaches FlyInEndTimestamp, both fly-in flags read false.
            FlyInFromBucket = FlyInFromBucketFast = FlyInFromBucket && PlayTime < FlyInEndTimestamp;
        }

        private void Dispatch()
        {
            // Stops at the first entry still in the future; if a frame runs long, several entries
            // can play in one frame.
            while (Pending.Count > 0 && Pending[0].Time <= PlayTime)
            {
                var pending = Pending[0];
                Pending.RemoveAt(0);
                PlayEvent(pending.Event, pending.CreateIndex);
            }
        }

        /// <summary>
        /// Each event finds its view in a layer by cell, and does nothing to views when none is
        /// there. Every event still pushes AnimEndTimestamp out by its Duration.
        /// </summary>
        private void PlayEvent(BoardEventData eventData, PositionIndex createIndex)
        {
            switch (eventData.EventType)
            {
                case BoardEventType.Create:
                    PlayCreate((CreateEventData)eventData, createIndex);
                    break;
                case BoardEventType.Move:
                    var move = (MoveEventData)eventData;
                    // The moving block is looked up at From in the Board layer.
                    var moving = View(BlockType.Board, move.From);
                    if (moving != null)
                    {
                        // Register has to run before SetIndex: it reads the view's old Data.Index
                        // to drop the From entry.
                        Register(moving, move.To);
                        moving.Data.SetIndex(move.To);
                        moving.UpdateName(move.To);
                        // Moveable views animate from From to To; other views jump straight to the
                        // new cell.
                        if (moving is IMoveable)
                        {
                            ((IMoveable)moving).MoveBlock(new Block.Data.MoveData(LocalPosition(move.From), LocalPosition(move.To), true), move.To);
                        }
                        else
                        {
                            moving.transform.localPosition = LocalPosition(move.To);
                        }
                    }
                    break;
                case BoardEventType.Shift:
                    var shift = (ShiftEventData)eventData;
                    // Only a ShifterBlockController on From is moved; the shift animation runs for
                    // the event's Duration.
                    var shifter = View(BlockType.Shifter, shift.From) as ShifterBlockController;
                    if (shifter != null)
                    {
                        Register(shifter, shift.To);
                        shifter.ShiftTo(shift.To, shift.Duration);
                    }
                    break;
                case BoardEventType.Burst:
                    var burst = (BurstEventData)eventData;
                    // The layer follows the matched block's type, so a burst on glass reaches the
                    // glass view and not the block under it.
                    var hit = View(LayerOf(burst.MatchInfo.BlockType), burst.Index);
                    if (hit != null)
                    {
                        hit.Burst(burst, true);
                    }
                    break;
                case BoardEventType.BurstUndertile:
                    var undertileBurst = (UndertileBurstEventData)eventData;
                    var undertile = View(BlockType.Undertile, undertileBurst.Index);
                    if (undertile != null)
                    {
                        UpdateUndertile(undertile, undertileBurst);
                    }
                    break;
                case BoardEventType.Ink:
                    var ink = (InkEventData)eventData;
                    // A fresh view for the matched block data is spawned on the match cell, and
                    // Register makes any view already on that cell in the layer leave.
                    Spawn(ink.MatchInfo.BlockData, ink.MatchInfo.Index).Pop(ink.Duration);
                    break;
                case BoardEventType.Clear:
                    // The view is found by the cleared block data's own index.
                    var cleared = View(BlockType.Board, ((ClearEventData)eventData).BlockData.Index);
                    if (cleared != null)
                    {
                        cleared.FlyOut(cleared.Data.BlockType);
                    }
                    break;
                case BoardEventType.GlueReached:
                    var fire = (FireLineReachedEventData)eventData;
                    // The layer follows the event's block type, as for bursts.
                    var touched = View(LayerOf(fire.BlockType), fire.Index);
                    if (touched != null)
                    {
                        touched.FireTouched(fire);
                    }
                    break;
                case BoardEventType.RockerFlyOut:
                    var flyOut = (RocketFlyOutEventData)eventData;
                    var source = View(BlockType.Board, flyOut.Index);
                    // A rocket box goes through RocketsFlyout; any other view on the cell flies
                    // out as its own block type.
                    if (source is BoxOfRocketsBlockController)
                    {
                        // The box's three rockets fly out together, once each has a block to hit.
                        if (flyOut.ChildEpicenter.Count == 3)
                        {
                            ((BoxOfRocketsBlockController)source).RocketsFlyout(flyOut);
                        }
                    }
                    else if (source != null)
                    {
                        source.FlyOut(source.Data.BlockType);
                    }
                    break;
            }
            // Runs for every event type, including types the switch does not handle.
            SetAnimEndTimestamp(eventData.Duration);
        }

        private void PlayCreate(CreateEventData create, PositionIndex index)
        {
            // Spawns on the cell CreateIndices worked out, so a block that moves later starts
            // where its first move begins.
            var view = Spawn(create.BlockData, index);
            var fire = view as FireBlockController;
            if (fire != null && create.GlueNeighbours != null)
            {
                fire.SetupSprites(create.GlueNeighbours);
            }
            // Only bucket creates set the fly-in flags: Bucket sets FlyInFromBucket, BucketFast
            // sets FlyInFromBucketFast, and both end after the create's Duration.
            if (create.CreateType == CreateType.Bucket || create.CreateType == CreateType.BucketFast)
            {
                FlyInFromBucket = create.CreateType == CreateType.Bucket;
                FlyInFromBucketFast = !FlyInFromBucket;
                FlyInEndTimestamp = PlayTime + create.Duration;
            }
            // The second argument is true for every create type except Pop.
            view.Pop(create.Duration, create.CreateType != CreateType.Pop);
        }

        private void UpdateUndertile(AbstractBlockController undertile, UndertileBurstEventData undertileBurst)
        {
            // A gem with more than one layer loses one and redraws: power 2 becomes 1 and the view
            // stays.
            if (undertileBurst.Power > 1)
            {
                undertile.Data.DecreasePower();
                undertile.OnDataUpdate();
            }
            else
            {
                // The last layer breaks, so the view leaves; the gems goal is refreshed on
                // GameManager's next Update.
                undertile.Leave();
                GameManager.UpdateGoalDelayed(GoalType.Gems);
            }
        }

        /// <summary>
        /// The layer of the board a block of the type stands on: the main blocks, or one of the
        /// undertile, fire overlay, glass and shifter layers.
        /// </summary>
        private static BlockType LayerOf(BlockType blockType)
        {
            // Blocks of these four types each keep their own layer; all other blocks share the
            // Board layer.
            switch (blockType)
            {
                case BlockType.Undertile:
                case BlockType.Fire:
                case BlockType.Glass:
                case BlockType.Shifter:
                    return blockType;
                default:
                    return BlockType.Board;
            }
        }

        /// <summary>
        /// Picks the view class for a block type. The grouped types share
        /// FlyOutableBlockController, and any type not listed gets ColorBlockController.
        /// </summary>
        private static Type ControllerType(BlockType blockType)
        {
            switch (blockType)
            {
                case BlockType.Button: return typeof(ButtonBlockController);
                case BlockType.Ink: return typeof(InkBlockController);
                case BlockType.InkSpreader: return typeof(InkSpreaderBlockController);
                case BlockType.Fire: return typeof(FireBlockController);
                case BlockType.Shifter: return typeof(ShifterBlockController);
                case BlockType.BoxOfRockets: return typeof(BoxOfRocketsBlockController);
                case BlockType.ColorRemover: return typeof(ColorRemoverBlockController);
                case BlockType.Invisible: return typeof(InvisibleBlockController);
                case BlockType.Undertile:
                case BlockType.Glass:
                case BlockType.TrashDumper:
                case BlockType.Board:
                case BlockType.Empty:
                    return typeof(FlyOutableBlockController);
                default:
                    return typeof(ColorBlockController);
            }
        }

        private AbstractBlockController Spawn(BlockData blockData, PositionIndex index)
        {
            var type = ControllerType(blockData.BlockType);
            GraphicsPool pool;
            if (!Pools.TryGetValue(type, out pool))
            {
                // The template is inactive and parented under PoolHolder, with the controller
                // added as a component; the pool starts empty.
                var template = new GameObject(type.Name);
                template.SetActive(false);
                template.transform.SetParent(PoolHolder, false);
                Templates[type] = (AbstractBlockController)template.AddComponent(type);
                pool = new GraphicsPool(Templates[type], 0);
                Pools[type] = pool;
            }
            var view = (AbstractBlockController)pool.Pop(Templates[type], Grid);
            // Init runs first because Register reads the view's Data to choose its layer.
            view.Init(this, blockData, index);
            Register(view, index);
            return view;
        }

        /// <summary>
        /// The view stands on the cell now; one that stood there before is pushed aside.
        /// </summary>
        private void Register(AbstractBlockController view, PositionIndex index)
        {
            // Uses the layer of the view's own block type.
            var layer = Layer(LayerOf(view.Data.BlockType));
            AbstractBlockController previous;
            // A different view already on the cell is told to leave; the assignment below replaces
            // it in the map either way.
            if (layer.TryGetValue(index, out previous) && previous != view)
            {
                previous.Leave();
            }
            // Drops the view's old cell only while that entry is still this view, so a view that
            // has since taken the old cell is kept. Moving A from c1 to c2 sets layer[c2] = A and
            // removes c1.
            if (view.Data.Index != null && !view.Data.Index.Equals(index) && layer.TryGetValue(view.Data.Index, out previous) && previous == view)
            {
                layer.Remove(view.Data.Index);
            }
            layer[index] = view;
        }

        private Dictionary<PositionIndex, AbstractBlockController> Layer(BlockType layerType)
        {
            Dictionary<PositionIndex, AbstractBlockController> layer;
            // Layers are made on first use, so lookups on a layer with no views return nothing
            // without failing.
            if (!Layers.TryGetValue(layerType, out layer))
            {
                layer = new Dictionary<PositionIndex, AbstractBlockController>();
                Layers[layerType] = layer;
            }
            return layer;
        }

        private AbstractBlockController View(BlockType layerType, PositionIndex index)
        {
            AbstractBlockController view;
            return Layer(layerType).TryGetValue(index, out view) ? view : null;
        }

        /// <summary>
        /// The view leaves the board and goes back to its pool.
        /// </summary>
        public void RemoveBlockController(AbstractBlockController view)
        {
            var layer = Layer(LayerOf(view.Data.BlockType));
            AbstractBlockController registered;
            // Removes the entry only if it still points to this view, so removing a pushed-aside
            // view does not drop the view that replaced it.
            if (layer.TryGetValue(view.Data.Index, out registered) && registered == view)
            {
                layer.Remove(view.Data.Index);
            }
            // A view with no pool group is only taken off the board.
            if (view.InternalPoolGroup != null)
            {
                view.InternalPoolGroup.Push(view, PoolHolder);
            }
        }

        /// <summary>
        /// The view on the cell: under the blocks the undertile, over them the shifter, glass or
        /// fire overlay.
        /// </summary>
        public AbstractBlockController GetBlockController(PositionIndex index, BoardLayer boardLayer)
        {
            // With several overlays on one cell, Above returns the shifter first, then the glass,
            // then the fire.
            switch (boardLayer)
            {
                case BoardLayer.Under:
                    return View(BlockType.Undertile, index);
                case BoardLayer.Above:
                    return View(BlockType.Shifter, index) ?? View(BlockType.Glass, index) ?? View(BlockType.Fire, index);
                default:
                    return View(BlockType.Board, index);
            }
        }

        /// <summary>
        /// The blocks of the colour in line with the cell, left, right, up and down, up to the first
        /// one of another colour.
        /// </summary>
        public List<AbstractBlockController> GetMatchBlocks(PositionIndex index, ColorType color)
        {
            // The starting cell itself is never included. Off-board cells have no view, so each
            // walk stops at the edge.
            var blocks = new List<AbstractBlockController>();
            foreach (var direction in GameManager.BoardLogic.MatchingDirections)
            {
                // Starts at the neighbour: from (3,3) with direction (0,1), the walk checks (3,4),
                // then (3,5), and goes on until a cell fails the test.
                var cell = new PositionIndex(index.Row + direction.Row, index.Column + direction.Column);
                var view = View(BlockType.Board, cell);
                while (view != null && view.Data.IsColor && view.Data.IsSameColor(color))
                {
                    blocks.Add(view);
                    cell = new PositionIndex(cell.Row + direction.Row, cell.Column + direction.Column);
                    view = View(BlockType.Board, cell);
                }
            }
            return blocks;
        }

        /// <summary>
        /// Whether a piece on the cell makes three in a row or column with the blocks.
        /// </summary>
        public bool ValidateThreeInARow(List<AbstractBlockController> blocks, PositionIndex index)
        {
            // Counts by each block's LastPositionIndex, so blocks from the row walks fall in inRow
            // and blocks from the column walks in inColumn.
            var inRow = blocks.FindAll(block => block.LastPositionIndex.Row == index.Row).Count;
            var inColumn = blocks.FindAll(block => block.LastPositionIndex.Column == index.Column).Count;
            // The +1 is the placed piece itself: two same-colour blocks in the row give 3 against
            // the threshold.
            return Math.Max(inRow, inColumn) + 1 >= AbstractBoardLogic.MinBlocksCountToTriggerMatch;
        }

        public void OnTouchDown(PointerEventData eventData)
        {
            // Any touch stops the hints, even one that places nothing.
            GameManager.StopHinting();
            if (Hover.IsHoverEnabled)
            {
                Hover.StartHover(GameManager.BucketManager.BucketData.PrimaryBlockData);
                // Moves the hover piece under the finger at once, without waiting for the first
                // drag.
                OnTouchDrag(eventData);
            }
        }

        public void OnTouchDrag(PointerEventData eventData)
        {
            // Drags do nothing while no piece is hovering.
            if (Hover.IsNoneState)
            {
                return;
            }
            var position = GameCamera.ScreenPointToRay(eventData.position).origin;
            var cell = TileIndex(position);
            // Over a cell the piece snaps to that cell's centre; off the board it follows the
            // finger, and the second argument says which case applies.
            Hover.Follow(cell == null ? position : TilePosition(cell), cell != null);
        }

        /// <summary>
        /// The finger is lifted on a cell: the bucket piece, or the active power-up, goes there. A
        /// placement the rules refuse shakes the block in the way and says why.
        /// </summary>
        public void OnTouchUp(PointerEventData eventData)
        {
            // The hover ends before the rules are asked, whatever they answer.
            Hover.EndHover();
            var cell = TouchedCell(eventData);
            if (cell == null)
            {
                // A release off the board places nothing, so the hints start again.
                GameManager.StartHinting();
                return;
            }

            var powerUp = GameManager.PowerUpManager.GetActivatedPowerUp();
            var boardEvents = GameManager.BoardLogic.PlaceBucketBlock(GameManager.BucketManager.BucketData, cell, powerUp);
            // The rules' answer counts as a refusal when its first event is a RejectEventData;
            // this reads Events[0], so the list needs at least one event.
            var reject = boardEvents.Events[0] as RejectEventData;
            if (reject != null)
            {
                Debug.Log("Board: no place at " + cell + ": " + reject.Reason);
                // An overlay on the cell is shaken in preference to the block under it.
                var inTheWay = GetBlockController(cell, BoardLayer.Above) ?? GetBlockController(cell, BoardLayer.Board);
                if (inTheWay != null)
                {
                    inTheWay.Shake();
                }
                GameManager.StartHinting();
                return;
            }

            // The power-up counter drops only after the rules accept the placement.
            if (powerUp != PowerUpType.None)
            {
                GameManager.PowerUpManager.DecreaseActivatedPowerUpCounter();
            }
            // Hands the accepted events to GameManager, which passes them back to Play.
            GameManager.OnMovePlayed(boardEvents);
        }

        public void PlayUndertileShineSequence()
        {
            UndertileShineSequence.Play();
        }

        public void PlayGlassShineSequence()
        {
            GlassShineSequence.Play();
        }

        public void PlayGoalsUIWobbleSequence()
        {
            GoalsUIWobbleSequence.Play();
        }
    }
}
