using System;
using Microsoft.Xna.Framework.Graphics;
using TestGame01.objects;
using TestGame01.animations;
using Microsoft.Xna.Framework;

namespace TestGame01.memory
{
    /// <summary>
    /// card in the memory game
    /// </summary>
    class MemoryCard : Object2D
    {

        private Ingredient _ingredient;
        private bool _found = false;
        private Animation2D _turnNotifier; // inner animation to inform the card, that it has been clicked
        private AggregatedAnimation2D _successAnimation; //animation to play, if this card has been found during a game
        
        internal Ingredient Ingredient
        {
            get { return _ingredient; }
            set { _ingredient = value; }
        }

        private bool _isPicture = true; //picture to find (either the picture or the ingredient)

        public bool IsPicture
        {
            get { return _isPicture; }
            set { _isPicture = value; }
        }
        protected Memory _parentGame; //game ,on which the card works
        protected MemoryCard _associate; //associated card - the actual pair

        /// <summary>
        /// constructor for a memory card
        /// </summary>
        /// <param name="picture">texture of the card</param>
        /// <param name="parent">memory game, for which the card is created</param>
        public MemoryCard(Texture2D picture, Memory parent, Ingredient ingredient)
        {
            _ingredient = ingredient; //ingredient belonging to this card
            _parentGame = parent;
            _clickable = true;
            // The back texture holds the motif and the front texture is the card back; the card
            // starts rotated by pi, so the motif is hidden at first.
            _backTexture = picture; //turn back to motif
            _frontTexture = _parentGame.ParentGame.Content.Load<Texture2D>("memoryCards/cardBack02"); //see only the card back if card is turned
            _dragable = false;
            _turnNotifier = new TurnNotifier(this, 0, 41);
            parent.Animations.Add(_turnNotifier);
            _shadow = true;
            _sourceRectangle = new Rectangle(0, 0, _frontTexture.Width, _frontTexture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _angle = (float)Math.PI; //card is turned at the start of the game
            // Card size shrinks as the grid grows. For example, with 4 rows in AllCards the height
            // is 600 / 6 = 100, and the card is kept square.
            Height = 600 / (parent.AllCards.GetLength(0) + 2);
            Width = Height;

            AggregatedAnimation2D leftClickAnimation = new AggregatedAnimation2D(null, 2, 0, 40);
            leftClickAnimation.MemberAnimations[0] = new ZAxisRotate2D(this, 0, 40, 0.5f); //turn card about z axis
            leftClickAnimation.MemberAnimations[1] = new XAxisRotate2D(this, 0, 40, 0.5f); //turn card about the x axis (results in turning it)
            _leftClickAnimation = leftClickAnimation;
            parent.Animations.Add(leftClickAnimation);

            // Slots 2 and 3 are never set. The card first moves to the top-left corner while
            // zooming in, then from frame 170 moves to the book and shrinks from 0.3 scale to 0.
            _successAnimation = new AggregatedAnimation2D(null, 7, 0, -1); //move card out of the playing field
            _successAnimation.MemberAnimations[0] = new MoveToPos2D(this, 0, 40, 0, 0);
            _successAnimation.MemberAnimations[1] = new Zoom(this, 0, 40, 1.5f);
           
            // A duration of -1 keeps the card spinning about the z axis from frame 175 onward.
            _successAnimation.MemberAnimations[4] = new ZAxisRotate2D(this, 175, -1, 4f);
            _successAnimation.MemberAnimations[5] = new MoveToPos2D(this, 170, 40, _parentGame.ParentGame.Menu.Book.PosX, _parentGame.ParentGame.Menu.Book.PosY);
            Zoom bookZoom = new Zoom(this, 170, 40, 0f);
            bookZoom.OriginalScaleX = 0.3f;
            bookZoom.OriginalScaleY = 0.3f;
            _successAnimation.MemberAnimations[6] = bookZoom;

            parent.Animations.Add(_successAnimation);            
        }

        //--------getters and setters------------

        public Memory ParentGame
        {
            get { return _parentGame; }
            set { _parentGame = value; }
        }

        public MemoryCard Associate
        {
            get { return _associate; }
            set { _associate = value; }
        }

        public bool Found
        {
            get { return _found; }
            set { _found = value; }
        }

        internal AggregatedAnimation2D SuccessAnimation
        {
            get { return _successAnimation; }
            set { _successAnimation = value; }
        }

        public override void handleLeftClick()
        {
            // A click is ignored while a turn or a notification is still running, so a card cannot
            // be counted twice in mid-turn.
            if (_clickable && !_turnNotifier.Active && !_leftClickAnimation.Active)
            {
                _parentGame.increaseMovesAndUpdate();
                base.handleLeftClick();
                // The notifier outlasts the 40-frame turn by 20 frames, so it fires only after the
                // card has finished turning.
                _turnNotifier.Duration = _leftClickAnimation.Duration + 20;
                _turnNotifier.Active = true;
            }

        }

        public override void handleRightClick()
        {
            base.handleRightClick();
        }

    }
}
