/*
 * Builds one round of the fridge minigame as a stage: scenery and music, three difficulty star
 * buttons, and a random pick of 15 × difficulty ingredients, each shown as a frazzle hanging on a
 * thread. initialize is the entry point and must run first, because it creates the lists that
 * every other method fills. The frazzles have to exist before their drawables, their animations
 * and the end timer, whose delay grows with their count. Each thread gets its own staggered
 * movement animation, and further animations started here are FridgeGameEnd, FrazzleUpdate,
 * FridgameIntersect and PauseGame. The stage hands itself to FrazzleUpdate as its FrazzleContainer
 * and exposes only the threaded frazzles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.animations;
using TestGame01.objects;

namespace TestGame01.fridgegame
{
    class Fridgegame : Stage, FrazzleContainer 
    {
        /// <summary>
        /// Filled and shuffled by createRandomFrazzles; it is null until initialize runs, so
        /// ThreadedFrazzles returns null before then.
        /// </summary>
        private List<ThreadedFrazzle> _threadedFrazzles;
        /// <summary>
        /// _difficulty starts at 1 but initialize overwrites it. It sets how many ingredients are
        /// kept (15 × difficulty), the frazzle speed and which star buttons are lit.
        /// </summary>
        private int _foundObjects, _difficulty = 1;

        private Object2D _fridge, _fridgeDoor, _fridgeVeggieBox, _basket;
        private Text2D _foundObjectsText;
        private bool _togglePaused;

        private Object2D _progressBar;
        private Song _music;

        public int FoundObjects
        {
            get
            {
                return _foundObjects;
            }
            set
            {
                _foundObjects = value;
            }
        }

        public int Difficulty
        {
            get
            {
                return _difficulty;
            }
            set
            {
                _difficulty = value;
            }
        }

        internal Object2D Fridge
        {
            get
            {
                return _fridge;
            }
            set
            {
                _fridge = value;
            }
        }

        internal Object2D FridgeDoor
        {
            get
            {
                return _fridgeDoor;
            }
            set
            {
                _fridgeDoor = value;
            }
        }

        internal Object2D FridgeVeggieBox
        {
            get
            {
                return _fridgeVeggieBox;
            }
            set
            {
                _fridgeVeggieBox = value;
            }
        }

        internal Object2D Basket
        {
            get
            {
                return _basket;
            }
            set
            {
                _basket = value;
            }
        }
        internal Text2D FoundObjectsText
        {
            get
            {
                return _foundObjectsText;
            }
            set
            {
                _foundObjectsText = value;
            }
        }
        

        public bool TogglePaused
        {
            get
            {
                return _togglePaused;
            }
            set
            {
                _togglePaused = value;
            }
        }

        internal Object2D ProgressBar
        {
            get
            {
                return _progressBar;
            }
            set
            {
                _progressBar = value;
            }
        }

        /// <summary>
        /// Returns null because this stage keeps its frazzles only in the threaded list, and
        /// FrazzleUpdate skips a null list.
        /// </summary>
        public List<Frazzle> Frazzles()
        {
            return null;
        }

        public List<ThreadedFrazzle> ThreadedFrazzles()
        {
            return _threadedFrazzles;
        }

        internal Song Music
        {
            get
            {
                return _music;
            }
            set
            {
                _music = value;
            }
        }

        //alle Elemente zum Stage hinzufügen
        public void initialize(Game1 parent, int difficulty)
        {
            // Replaces the drawable, animation and frazzle lists that every later step of this
            // method adds to, so this has to come first.
            _drawable2Ds = new List<Object2D>();
            _animations = new List<Animation2D>();
            _threadedFrazzles = new List<ThreadedFrazzle>();

            _parentGame = parent;
            // _difficulty is set before initializeDecoration and createRandomFrazzles, because
            // both use it for the 15 × difficulty count.
            _difficulty = difficulty;
            initializeDecoration();
            _music = ParentGame.Content.Load<Song>("sounds/sauce");
            MediaPlayer.Play(_music);
            initializeDifficultyButtons();
            // Must run before the next two calls and before the end delay, since all of them walk
            // or count _threadedFrazzles.
            createRandomFrazzles();
            initializeFrazzleDrawables();
            // Difficulty 1, 2 and 3 give 1.6, 2.2 and 2.8. The speed is both the per-tick step of
            // the thread motions and the divisor of every tick count in their timing.
            float frazzleSpeed = 1 + 0.6f * _difficulty; //dyn. Schnelligkeit der Blutfäden
            initializeFrazzleAnimations(frazzleSpeed);
            // The delay grows with the thread count and shrinks with speed. At difficulty 1 (15
            // frazzles, speed 1.6) it is (int)(137.5 × 15 + 625 − 240) = 2447 ticks, while the
            // last thread starts at (int)(14 × 220 / 1.6) = 1925. At difficulty 2 (30 frazzles,
            // speed 2.2) it is (int)(3000 + 454.5 − 240) = 3214.
            FridgeGameEnd _changeDelay = new FridgeGameEnd(_fridge, this, (int)(220f / frazzleSpeed * _threadedFrazzles.Count + 1000f / frazzleSpeed - 240));
            _animations.Add(_changeDelay);
            _changeDelay.Active = true;
            // FrazzleUpdate reads the frazzles back through this stage's FrazzleContainer methods,
            // and its duration of -1 keeps it running for the whole stage.
            FrazzleUpdate _frazzleUpdate = new FrazzleUpdate(_fridge, this);
            _animations.Add(_frazzleUpdate);
            FridgameIntersect _intersect = new FridgameIntersect(_fridge, this);
            _animations.Add(_intersect);

            _frazzleUpdate.Active = true;
            _intersect.Active = true;
        }

        /// <summary>
        /// Gives each thread a six-slot AggregatedAnimation2D that never ends (duration -1) and
        /// starts 220 / speed ticks after the previous thread's, so the threads enter one after
        /// another.
        /// </summary>
        private void initializeFrazzleAnimations(float speed)
        {
            for (int i = 0; i < _threadedFrazzles.Count; i++)
            {
                // Thread, scrap and ingredient sit 0.000001 apart inside a 0.00001 slot per
                // index. This keeps each frazzle's three layers in order and stops neighbouring
                // frazzles from interleaving.
                _threadedFrazzles[i].Thread.LayerDepth = 0.4f + 0.00001f * i - 0.000001f;
                _threadedFrazzles[i].Frazzle.Scrap.LayerDepth = 0.4f + 0.00001f * i;
                _threadedFrazzles[i].Frazzle.IngrObj.LayerDepth = 0.4f + 0.00001f * i + 0.000001f;
                // A null animated object keeps each member on its own thread, because the
                // aggregate passes on only a non-null object. Offset example: i = 2 at speed 1.6
                // gives (int)(440 / 1.6) = 275 ticks.
                _threadedFrazzles[i].ThreadMove = new AggregatedAnimation2D(null, 6, (int)(i * 220 / speed), -1);
                // Moves right by speed per step for (int)(600 / speed) ticks. At speed 1.6 that is
                // 375 steps of 1.6, or 600 units, so the distance stays about the same at every
                // difficulty while the time shrinks.
                _threadedFrazzles[i].ThreadMove.MemberAnimations[0] = new ConstantMotion2D(_threadedFrazzles[i].Thread, 0, (int)(600 / speed), speed, 0);
                // A slower tail at speed / 5: at speed 1.6 that is (int)(45 / 1.6) = 28 steps of
                // 0.32, about 9 units.
                _threadedFrazzles[i].ThreadMove.MemberAnimations[1] = new ConstantMotion2D(_threadedFrazzles[i].Thread, (int)(600 / speed), (int)(45 / speed), speed / 5, 0);
                // Slot 2 stays null and is skipped by the aggregate. From tick 645 / speed the
                // thread's depth becomes 0.01 less than the value set above, leaving the
                // 0.00001-wide slots the frazzles share.
                _threadedFrazzles[i].ThreadMove.MemberAnimations[3] = new LayerDepthChange(_threadedFrazzles[i].Thread, (int)(645 / speed), _threadedFrazzles[i].Thread.LayerDepth - 0.01f);
                // A short step back at -speed / 5: at speed 1.6, 12 steps of 0.32 give 3.84 units.
                // Slot 5 then moves the thread left at full speed for 378 steps, or 604.8 units,
                // which returns it almost to where it started (608.96 right against 608.64 left).
                _threadedFrazzles[i].ThreadMove.MemberAnimations[4] = new ConstantMotion2D(_threadedFrazzles[i].Thread, (int)(645 / speed), (int)(20 / speed), -speed / 5, 0);
                _threadedFrazzles[i].ThreadMove.MemberAnimations[5] = new ConstantMotion2D(_threadedFrazzles[i].Thread, (int)(665 / speed), (int)(605 / speed), -speed, 0);

                _animations.Add(_threadedFrazzles[i].ThreadMove);
                // The aggregate ignores ticks until it is made active.
                _threadedFrazzles[i].ThreadMove.Active = true;
            }
        }
        /// <summary>
        /// Registers the thread, ingredient and scrap of each kept frazzle for drawing. Their
        /// depths are assigned afterwards in initializeFrazzleAnimations on these same objects.
        /// </summary>
        private void initializeFrazzleDrawables()
        {
            for (int i = 0; i < _threadedFrazzles.Count; i++)
            {
                _drawable2Ds.Add(_threadedFrazzles[i].Thread);
                _drawable2Ds.Add(_threadedFrazzles[i].Frazzle.IngrObj);
                _drawable2Ds.Add(_threadedFrazzles[i].Frazzle.Scrap);
            }
        }
        //aus allen Zutaten zufällige auswählen

        private void createRandomFrazzles()
        {
            // Builds one threaded frazzle for every ingredient in the shared collection. All
            // frazzles start at the same point relative to the display centre, and each thread
            // starts 632 left and 300 up from it.
            foreach (objects.Ingredient ing in lexicon.IngredientCollection.Instance.AllIngredients)
            {
                ThreadedFrazzle _newFrazzle = new ThreadedFrazzle();
                _newFrazzle.Frazzle = new Frazzle(this, ing, 1.1f, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 100);
                _newFrazzle.Thread = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/fridge/faden"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 632, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300);
                _newFrazzle.Thread.RotationCenterX = 0;
                _newFrazzle.Thread.RotationCenterY = 0;
                _newFrazzle.Frazzle.Scrap.Dragable = true;
                _newFrazzle.Frazzle.Scrap.Clickable = true;
                _newFrazzle.Frazzle.Scrap.Hoverbumps = false;
                _threadedFrazzles.Add(_newFrazzle);
            }
            // Shuffles by moving a randomly chosen remaining entry into a new list until the old
            // one is empty, which gives every order the same chance. With 3 entries the draws are
            // Next(0, 3), then Next(0, 2), then Next(0, 1).
            List<ThreadedFrazzle> _shuffled = new List<ThreadedFrazzle>();
            Random _randomizer = new Random();
            int _rand;
            while (_threadedFrazzles.Count != 0)
            {
                _rand = _randomizer.Next(0, _threadedFrazzles.Count);
                _shuffled.Add(_threadedFrazzles[_rand]);
                _threadedFrazzles.RemoveAt(_rand);
            }
            // Keeps the first 15 × difficulty shuffled entries. AllIngredients.Count equals
            // _shuffled.Count here, so with 40 ingredients at difficulty 2 the call is
            // RemoveRange(30, 10). If the collection holds fewer than 15 × difficulty ingredients,
            // the negative count makes RemoveRange throw ArgumentOutOfRangeException.
            int _keepRange = _difficulty * 15;
            _shuffled.RemoveRange(_keepRange, lexicon.IngredientCollection.Instance.AllIngredients.Count - (_keepRange));
            _threadedFrazzles = _shuffled;
        }

        /// <summary>
        /// Places three star buttons 60 apart at height / 2 + 270 and gives each its level, 1 to 3.
        /// Stars up to the current difficulty use the filled texture and the rest use the inverted
        /// one. In a branch that checks it, a star whose level the user's Game3 value has not
        /// unlocked is made unclickable and tinted black: level 2 needs Game3 ≥ 1 and level 3 needs
        /// Game3 ≥ 2. A difficulty outside 1 to 3 adds no buttons.
        /// </summary>
        private void initializeDifficultyButtons()
        {
            int starY = ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 300 - 30;
            if (_difficulty == 1)
            {
                FridgeStartButton _diff1 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) - 60), starY, ParentGame, 1);
                _drawable2Ds.Add(_diff1);
                FridgeStartButton _diff2 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star_inv"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2)), starY, ParentGame, 2);
                _drawable2Ds.Add(_diff2);
                FridgeStartButton _diff3 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star_inv"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) + 60), starY, ParentGame, 3);
                _drawable2Ds.Add(_diff3);
                _diff1.Shadow = true;
                _diff2.Shadow = true;
                _diff3.Shadow = true;
                //Nicht frei geschaltete Buttons
                if (ParentGame.CurrentUser.Game3 < 1)
                {
                    _diff2.Clickable = false;
                    // The tint zeroes the colour channels but keeps the button's current alpha.
                    _diff2.Tone = new Color(0, 0, 0, (int)_diff2.Tone.A);
                }
                if (ParentGame.CurrentUser.Game3 < 2)
                {
                    _diff3.Clickable = false;
                    _diff3.Tone = new Color(0, 0, 0, (int)_diff3.Tone.A);
                }
            }
            if (_difficulty == 2)
            {
                FridgeStartButton _diff1 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) - 60), starY, ParentGame, 1);
                _drawable2Ds.Add(_diff1);
                FridgeStartButton _diff2 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2)), starY, ParentGame, 2);
                _drawable2Ds.Add(_diff2);
                FridgeStartButton _diff3 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star_inv"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) + 60), starY, ParentGame, 3);
                _drawable2Ds.Add(_diff3);
                _diff1.Shadow = true;
                _diff2.Shadow = true;
                _diff3.Shadow = true;
                //Nicht frei geschaltete Buttons
                if (ParentGame.CurrentUser.Game3 < 2)
                {
                    _diff3.Clickable = false;
                    _diff3.Tone = new Color(0, 0, 0, (int)_diff3.Tone.A);
                }
            }
            if (_difficulty == 3)
            {
                FridgeStartButton _diff1 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) - 60), starY, ParentGame, 1);
                _drawable2Ds.Add(_diff1);
                FridgeStartButton _diff2 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2)), starY, ParentGame, 2);
                _drawable2Ds.Add(_diff2);
                FridgeStartButton _diff3 = new FridgeStartButton(ParentGame.Content.Load<Texture2D>("decoration/star"), ((ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) + 60), starY, ParentGame, 3);
                _drawable2Ds.Add(_diff3);
                _diff1.Shadow = true;
                _diff2.Shadow = true;
                _diff3.Shadow = true;
            }
        
        }

        /// <summary>
        /// Builds the scenery, the found-objects text, the progress bar, the basket and the fridge
        /// parts. It also sets _fridge, which initialize then hands to the end, update and
        /// intersect animations, so this has to run before them.
        /// </summary>
        private void initializeDecoration()
        {
            Object2D _bckgr1 = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/main menu/background large"), ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 50, ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2, 1224);
            _drawable2Ds.Add(_bckgr1);
            _bckgr1.LayerDepth = 0;
            // The background also carries this stage's PauseGame animation, active from the start.
            PauseGame _pausemotion1 = new PauseGame(_bckgr1, this);
            _animations.Add(_pausemotion1);
            _pausemotion1.Active = true;

            Object2D _bckgr2 = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/main menu/shelves"), ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 540, ParentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 - 190);
            _drawable2Ds.Add(_bckgr2);
            _bckgr2.LayerDepth = 0.01f;

            Object2D _bckgr3 = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/main menu/table"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 220, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 134);
            _bckgr3.LayerDepth = 0.2f;
            _drawable2Ds.Add(_bckgr3);

            Object2D _paper = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/wimmelbild/paper"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 350, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 285, 150);
            _paper.LayerDepth = 0.4f;
            // Rotated a quarter turn, π / 2 radians.
            _paper.Angle = (float)Math.PI * 0.5f;
            _drawable2Ds.Add(_paper);

            // The total is the number of ingredients that createRandomFrazzles keeps. Any change
            // to the count is made by code outside this method.
            _foundObjectsText = new Text2D("0 / " + _difficulty * 15, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 405, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 295, Color.White);
            _foundObjectsText.LayerDepth = 0.5f;
            _foundObjectsText.Shadow = true;
            _texts2D.Add(_foundObjectsText);

            _progressBar = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/1pxwhite"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 120, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300, 200, 20);
            // The bar is a 1-pixel white texture tinted pure green, placed at depth 0.2, directly
            // below its outline's 0.21.
            _progressBar.Tone = new Color(0, 255, 0);
            _progressBar.LayerDepth = 0.2f;
            _drawable2Ds.Add(_progressBar);

            Object2D _progressBarOutline = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/progressbar"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 20, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 290);
            _progressBarOutline.LayerDepth = 0.21f;
            _drawable2Ds.Add(_progressBarOutline);

            // The basket and its front are placed from the table's position, and the front's depth
            // of 0.24 separates it from the basket's 0.21.
            _basket = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/korb"), (_bckgr3.PosX + 100), (_bckgr3.PosY - 140));
            _basket.ScaleX = 0.9f;
            _basket.LayerDepth = 0.21f;
            _drawable2Ds.Add(_basket);

            Object2D _basketFront = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/korb front"), (_bckgr3.PosX + 92), (_bckgr3.PosY - 108));
            _basketFront.ScaleX = 0.9f;
            _basketFront.LayerDepth = 0.24f;
            _drawable2Ds.Add(_basketFront);


            

            // The door, veggie box and door fronts below take their coordinates from the fridge
            // and the door at this moment. The positions are copied as numbers, so later moves of
            // the fridge do not carry them along.
            _fridge = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/fridge/fridge background"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 237, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 12, 298);
            _fridge.LayerDepth = 0.2f;
            _drawable2Ds.Add(_fridge);

            _fridgeDoor = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/fridge/fridge door back"), _fridge.PosX + 168, _fridge.PosY - 22);
            _fridgeDoor.LayerDepth = 0.21f;
            _drawable2Ds.Add(_fridgeDoor);

            _fridgeVeggieBox = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/fridge/fridge veggiebox2"), _fridge.PosX - 10, _fridge.PosY + 100);
            _fridgeVeggieBox.LayerDepth = 0.24f;
            _drawable2Ds.Add(_fridgeVeggieBox);

            Object2D _doorFront1 = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/fridge/fridgedoor top front"), _fridgeDoor.PosX - 25, _fridgeDoor.PosY - 88);
            _doorFront1.LayerDepth = 0.24f;
            _drawable2Ds.Add(_doorFront1);

            Object2D _doorFront2 = new Object2D(ParentGame.Content.Load<Texture2D>("decoration/fridge/fridgedoor bottom front"), _fridgeDoor.PosX - 30, _fridgeDoor.PosY + 166);
            _doorFront2.LayerDepth = 0.24f;
            _drawable2Ds.Add(_doorFront2);
        }
    }
}
