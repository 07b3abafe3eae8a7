/*
 * Turns raw mouse polling into clicks, drags and hover, and sends them to game objects. A single
 * shared instance is ticked through receiveTick, which counts how long each button is held and
 * records where a press began and last was. The check methods read those records to tell a short,
 * still press (a click) from a long or moving one (a drag). They then hit-test the target game's
 * stage layers and its own object list and call the chosen object's handler. The chosen object
 * stays in _targetObject until a left drag is released or the right button is fully released.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TestGame01.objects;
namespace TestGame01.io{
    class MouseHandler : Timed
    {
        /// <summary>
        /// Per-button press record: DownFrames counts the ticks held, FirstState and LastState are
        /// the mouse states at press start and on the latest held tick, and Released turns true on
        /// the first tick the button is up.
        /// </summary>
        private MouseEvent _leftButton = new MouseEvent();
        private MouseEvent _rightButton = new MouseEvent();
        private const int _maxClickDuration = 25; //25 frames = 0.42 seconds
        /// <summary>
        /// Refreshed only while the mouse is idle (no target, both buttons up and reset), so hover
        /// testing freezes while a button or drag is active.
        /// </summary>
        private Vector2 currentMousePosition = new Vector2(0, 0);
        private Vector2 lastMousePosition = new Vector2(0, 0);
        /// <summary>
        /// Score of the best hit so far, LayerDepth / 100 + layer index / 10, shared by hover and
        /// target picking.
        /// </summary>
        private float _lastLayerDepth;
        private Object2D _targetObject;
        private Object2D _hoveredObject;
        private Game1 _targetGame;
        /// <summary>
        /// Created eagerly; the private constructor leaves instance() as the only way to reach it.
        /// </summary>
        private static MouseHandler _instance = new MouseHandler();
        private MouseHandler() { }
		
		public static MouseHandler instance() { return _instance; }

        public MouseEvent LeftButton
        {
            get { return _leftButton; }
        }
        public MouseEvent RightButton
        {
            get { return _rightButton; }
        }
        internal Object2D TargetObject
        {
            get { return _targetObject; }
        }
        public Object2D HoveredObject
        {
            get { return _hoveredObject; }
        }
        /// <summary>
        /// Must be set before any check method runs, since each one reads the target game's layers
        /// or objects.
        /// </summary>
        public Game1 TargetGame
        {
            get { return _targetGame; }
            set { _targetGame = value; }
        }
		/// <summary>
		/// Picks the clickable stage-layer object under the last idle mouse position into
		/// HoveredObject; it returns false in every case.
		/// </summary>
		public bool checkForHover()
		{ 
			// Skipped while a target is held or any button is down or not yet reset, so
			// HoveredObject keeps its last value then.
			if((_targetObject == null) && (_leftButton.Released == true) && (_rightButton.Released == true) && (_leftButton.DownFrames == 0) && (_rightButton.DownFrames == 0)) {
                _hoveredObject = null;
                for(int i = 0 ; i < _targetGame.StageLayer.Length ; i++) {
                    if(_targetGame.StageLayer[i] != null) {
                        foreach (Object2D o in _targetGame.StageLayer[i].Drawable2Ds)
                        {
                            if (o.Clickable == true)
                            {
                                if (o.surroundingRect().Contains(new Point((int)currentMousePosition.X, (int)currentMousePosition.Y)))
                                {
                                    if (_hoveredObject == null)
                                    {
                                        _hoveredObject = o;
                                        // A higher layer index outweighs depth: depth 0.5 on layer
                                        // 2 scores 0.205 and beats depth 0.9 on layer 1, which
                                        // scores 0.109. Because the test is >=, the later of two
                                        // equal scores wins.
                                        _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);
                                    }
                                    else if ((o.LayerDepth / 100f) + (i / 10f) >= _lastLayerDepth)
                                    {
                                        _hoveredObject = o;
                                        _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);
                                    }
                                }
                            }
                        }
                    }
                }
            }
			return false;
		}
        /// <summary>
        /// On a tick where a click is reported, hit-tests the current mouse position. It searches
        /// the clickable objects of the stage layers first, then every object in the game's own
        /// list, and sends handleLeftClick to the winner.
        /// </summary>
        public bool checkForLeftClicks()
        {
            if (leftClicked())
            {
                for (int i = 0; i < _targetGame.StageLayer.Length; i++)
                {
                    if (_targetGame.StageLayer[i] != null)
                    {
                        foreach (Object2D o in _targetGame.StageLayer[i].Drawable2Ds)
                        {
                            if (o.Clickable == true)
                            {
                                if (o.surroundingRect().Contains(new Point(Mouse.GetState().X, Mouse.GetState().Y)))
                                {
                                    if (_targetObject == null)
                                    {
                                        _targetObject = o;
                                        _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);

                                    }
                                    else if ((o.LayerDepth / 100f) + (i / 10f) >= _lastLayerDepth)
                                    {
                                        _targetObject = o;
                                        _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);
                                    }
                                }
                            }
                        }
                    }
                }
                // These objects need not be Clickable. They are ranked by raw LayerDepth against
                // whichever object has been chosen so far, not by the layer score.
                foreach (Object2D o in _targetGame.Drawable2Ds)
                {
                    if (o.surroundingRect().Contains(new Point(Mouse.GetState().X, Mouse.GetState().Y)))
                    {
                        if (_targetObject == null)
                        {
                            _targetObject = o;
                        }
                        else if (o.LayerDepth >= _targetObject.LayerDepth)
                        {
                            _targetObject = o;
                        }
                    }
                }
                // If nothing was hit, the click is ignored and false is returned.
                if (_targetObject != null) {
                    _targetObject.handleLeftClick();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The dragged object is chosen once, at the point where the press began, and then receives
        /// handleLeftDrag on every tick the drag lasts.
        /// </summary>
        public bool checkForLeftDrags()
        {
            if (leftDragInProgress()) {
                if (_targetObject == null)
                {
                    for (int i = 0; i < _targetGame.StageLayer.Length; i++)
                    {
                        if (_targetGame.StageLayer[i] != null)
                        {
                            foreach (Object2D o in _targetGame.StageLayer[i].Drawable2Ds)
                            {
                                if (o.Dragable == true)
                                {
                                    // FirstState holds the press position, so a fast drag still
                                    // picks the object where the press started.
                                    if (o.surroundingRect().Contains(new Point(_leftButton.FirstState.X, _leftButton.FirstState.Y)))
                                    {
                                        if (_targetObject == null)
                                        {
                                            _targetObject = o;
                                            _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);

                                        }
                                        else if ((o.LayerDepth / 100f) + (i / 10f) >= _lastLayerDepth)
                                        {
                                            _targetObject = o;
                                            _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    foreach (Object2D o in _targetGame.Drawable2Ds)
                    {
                        if (o.surroundingRect().Contains(new Point(_leftButton.FirstState.X, _leftButton.FirstState.Y)))
                        {
                            if (_targetObject == null)
                            {
                                _targetObject = o;
                            }
                            else if (o.LayerDepth >= _targetObject.LayerDepth)
                            {
                                _targetObject = o;
                            }
                        }
                    }
                }
                // Returns true while a drag target exists, so callers can tell the drag was
                // handled.
                if (_targetObject != null)
                {
                    _targetObject.handleLeftDrag();
                    return true;
                }
            }
            // On the release tick of a drag the target is dropped, so the next press picks a new
            // one.
            if (leftDragReleased()) {
                _targetObject = null;
            }
            return false;
        }
        /// <summary>
        /// Works like checkForLeftClicks for the right button and sends handleRightClick.
        /// </summary>
        public bool checkForRightClicks()
        {
            if (rightClicked())
            {
                for (int i = 0; i < _targetGame.StageLayer.Length; i++)
                {
                    if (_targetGame.StageLayer[i] != null)
                    {
                        foreach (Object2D o in _targetGame.StageLayer[i].Drawable2Ds)
                        {
                            if (o.Clickable == true)
                            {
                                if (o.surroundingRect().Contains(new Point(Mouse.GetState().X, Mouse.GetState().Y)))
                                {
                                    if (_targetObject == null)
                                    {
                                        _targetObject = o;
                                        _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);

                                    }
                                    else if ((o.LayerDepth / 100f) + (i / 10f) >= _lastLayerDepth)
                                    {
                                        _targetObject = o;
                                        _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (Object2D o in _targetGame.Drawable2Ds)
                {
                    if (o.surroundingRect().Contains(new Point(Mouse.GetState().X, Mouse.GetState().Y)))
                    {
                        if (_targetObject == null)
                        {
                            _targetObject = o;
                        }
                        else if (o.LayerDepth >= _targetObject.LayerDepth)
                        {
                            _targetObject = o;
                        }
                    }
                }
                if (_targetObject != null) {
                    _targetObject.handleRightClick();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Right drags are picked at the press point like left drags, but only hold time makes a
        /// right press a drag.
        /// </summary>
        public bool checkForRightDrags()
        {
            if (rightDragInProgress())
            {
                if (_targetObject == null)
                {
                    for (int i = 0; i < _targetGame.StageLayer.Length; i++)
                    {
                        if (_targetGame.StageLayer[i] != null) {
                            foreach (Object2D o in _targetGame.StageLayer[i].Drawable2Ds)
                            {
                                if (o.Dragable == true)
                                {
                                    if (o.surroundingRect().Contains(new Point(_rightButton.FirstState.X, _rightButton.FirstState.Y)))
                                    {
                                        if (_targetObject == null)
                                        {
                                            _targetObject = o;
                                            _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);

                                        }
                                        else if ((o.LayerDepth / 100f) + (i / 10f) >= _lastLayerDepth)
                                        {
                                            _targetObject = o;
                                            _lastLayerDepth = (o.LayerDepth / 100f) + (i / 10f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    foreach (Object2D o in _targetGame.Drawable2Ds)
                    {
                        if (o.surroundingRect().Contains(new Point(_rightButton.FirstState.X, _rightButton.FirstState.Y)))
                        {
                            if (_targetObject == null)
                            {
                                _targetObject = o;
                            }
                            else if (o.LayerDepth >= _targetObject.LayerDepth)
                            {
                                _targetObject = o;
                            }
                        }
                    }
                }
                if (_targetObject != null)
                {
                    _targetObject.handleRightDrag();
                    return true;
                }
            }
            if (rightDragReleased())
            {
                _targetObject = null;
            }
            return false;
        }
        /// <summary>
        /// A click is a release after 1 to 25 held ticks with less than 10 px between the press and
        /// the last held position on each axis. For example, 12 ticks and a 4 px move count as a
        /// click, but 30 ticks or a 12 px move do not. DownFrames is reset on the tick after
        /// Released turns true, so this reports true on one tick per release.
        /// </summary>
        public bool clicked(MouseEvent mEvent)
        {
            if ((mEvent.Released == true) && (mEvent.DownFrames <= _maxClickDuration) && (mEvent.DownFrames != 0))
            {
                if (((mEvent.FirstState.X - mEvent.LastState.X) > -10) && ((mEvent.FirstState.X - mEvent.LastState.X) < 10))
                {
                    if (((mEvent.FirstState.Y - mEvent.LastState.Y) > -10) && ((mEvent.FirstState.Y - mEvent.LastState.Y) < 10))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public bool leftClicked()
        {
            return clicked(_leftButton);
        }
        public bool rightClicked()
        {
            return clicked(_rightButton);
        }
        /// <summary>
        /// True while the left button is held and it has either been held over 25 ticks or the live
        /// cursor is more than 10 px from the press point on an axis.
        /// </summary>
        public bool leftDragInProgress()
        {
            if (((_leftButton.DownFrames > _maxClickDuration) || (((_leftButton.FirstState.X - Mouse.GetState().X) < -10) || ((_leftButton.FirstState.X - Mouse.GetState().X) > 10)) || (((_leftButton.FirstState.Y - Mouse.GetState().Y) < -10) || ((_leftButton.FirstState.Y - Mouse.GetState().Y) > 10))) && (_leftButton.Released == false))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same drag test, but true only on the release tick, because DownFrames is zero from the
        /// next tick on.
        /// </summary>
        public bool leftDragReleased()
        {
            if (((_leftButton.DownFrames > _maxClickDuration) || (((_leftButton.FirstState.X - Mouse.GetState().X) < -10) || ((_leftButton.FirstState.X - Mouse.GetState().X) > 10)) || (((_leftButton.FirstState.Y - Mouse.GetState().Y) < -10) || ((_leftButton.FirstState.Y - Mouse.GetState().Y) > 10))) && (_leftButton.Released == true) && (_leftButton.DownFrames != 0))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the left button, movement does not count here; only a hold of over 25 ticks makes
        /// a right drag.
        /// </summary>
        public bool rightDragInProgress()
        {
            if ((_rightButton.DownFrames > _maxClickDuration) && (_rightButton.Released == false))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True on the right button's release tick after a hold of over 25 ticks.
        /// </summary>
        public bool rightDragReleased()
        {
            if ((_rightButton.DownFrames > _maxClickDuration) && (_rightButton.Released == true))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates the press records from Mouse.GetState; the check methods read what it leaves.
        /// </summary>
        public void receiveTick()
        {
			if((_targetObject == null) && (_leftButton.Released == true) && (_rightButton.Released == true) && (_leftButton.DownFrames == 0) && (_rightButton.DownFrames == 0)) {
                lastMousePosition = currentMousePosition;
                currentMousePosition = new Vector2(Mouse.GetState().X, Mouse.GetState().Y);
			}
			if(Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                if (_leftButton.DownFrames == 0)
                {
                    // A press starts only while DownFrames is still 0, which happens only after a
                    // full two-tick release.
                    _leftButton.FirstState = Mouse.GetState();
                    _leftButton.Released = false;
                }
                _leftButton.LastState = Mouse.GetState();
                _leftButton.DownFrames++;
            }
            else
            {
                // Release takes two ticks. The first sets Released and keeps DownFrames for the
                // click and drag-release checks; the second zeroes DownFrames.
                if (_leftButton.Released)
                {
                    _leftButton.DownFrames = 0;
                }
                else
                {
                    _leftButton.Released = true;
                }
                #region RightButton
                // The right button is read only on ticks when the left button is up.
                if (Mouse.GetState().RightButton == ButtonState.Pressed)
                {
                    if (_rightButton.DownFrames == 0)
                    {
                        _rightButton.FirstState = Mouse.GetState();
                        _rightButton.Released = false;
                    }
                    _rightButton.LastState = Mouse.GetState();
                    _rightButton.DownFrames++;
                }
                else
                {
                    if (_rightButton.Released)
                    {
                        _rightButton.DownFrames = 0;
                        // A right release also drops the target object, whatever selected it.
                        _targetObject = null;
                    }
                    else
                    {
                        _rightButton.Released = true;
                    }
                }
                #endregion
            }
        }
    }
}
