/*
 * Holds the drawing state of a textured sprite (position, scale, rotation, tone, sprite effect and
 * layer depth) plus interaction flags and optional animations started by clicks. Its size is
 * computed from the source rectangle times the scale, so the Width and Height setters change the
 * scale, not the rectangle. Left and right clicks only switch on the matching animation when the
 * object is clickable, and a left drag moves a dragable object to the mouse position. Subclasses
 * override these handlers to add their own actions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.animations;
using TestGame01.io;
using TestGame01.objects;

namespace TestGame01.objects
{
    class Object2D : Clickable
    {
        protected bool _clickable = false;
        protected bool _hoverbumps = true;
        protected bool _visible = true;
        /// <summary>
        /// Animation2D skips its frame effect on fixed objects, so animations freeze on them while
        /// their tick counters keep running.
        /// </summary>
        protected bool _fixed = false;
        protected bool _dragable = false;
        protected bool _shadow = false;

        protected Texture2D _frontTexture;
        /// <summary>
        /// When a back texture is set, the flip methods only toggle their flags and leave
        /// SpriteEffect as it is.
        /// </summary>
        protected Texture2D _backTexture;

        protected float _posX;
        protected float _posY;
        protected Color _tone = Color.White;
        /// <summary>
        /// The region of the texture in use; every size, corner and bounding calculation scales
        /// this rectangle's width and height.
        /// </summary>
        protected Rectangle _sourceRectangle;
        protected float _scaleX = 1;
        protected float _scaleY = 1;
        protected float _angle = 0;
        protected float _rotationCenterX = 0;
        protected float _rotationCenterY = 0;
        protected SpriteEffects _spriteEffect = SpriteEffects.None;
        protected float _layerDepth = 0.1f;
        protected bool _flippedVertically = false;
        protected bool _flippedHorizontally = false;

        protected Animation2D _leftClickAnimation;
        protected Animation2D _rightClickAnimation;

        /// <summary>
        /// Leaves the texture null and the source rectangle at zero size; subclasses that use this
        /// constructor set those fields themselves.
        /// </summary>
        public Object2D() { }

        public Object2D(Texture2D texture, float posX, float posY)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // The rotation centre is the middle of the unscaled texture, and integer division
            // drops the half pixel, so a width of 75 pixels gives 37.
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
        }

        public Object2D(Texture2D texture, float posX, float posY, int width)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // The float cast avoids integer division. A 200-pixel texture asked for width 50 gets
            // a scale of 0.25 on both axes, which keeps the aspect ratio.
            _scaleX = ((float)width / texture.Width);
            _scaleY = _scaleX;
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
        }

        public Object2D(Texture2D frontTexture, Texture2D backTexture, float posX, float posY, int width)
        {
            _frontTexture = frontTexture;
            _backTexture = backTexture;
            _posX = posX;
            _posY = posY;
            // The source rectangle and scale come from the front texture only; the back texture's
            // size is not consulted.
            _sourceRectangle = new Rectangle(0, 0, frontTexture.Width, frontTexture.Height);
            _scaleX = ((float)width / frontTexture.Width);
            _scaleY = _scaleX;
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
        }

        public Object2D(Texture2D texture, float posX, float posY, int width, int height)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _scaleX = ((float)width / texture.Width);
            // Each axis gets its own factor, so the image stretches when the requested shape
            // differs from the texture's.
            _scaleY = ((float)height / texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
        }

        public bool Clickable
        {
            get { return _clickable; }
            set { _clickable = value; }
        }

        public bool Hoverbumps
        {
            get { return _hoverbumps; }
            set { _hoverbumps = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public bool Fixed
        {
            get { return _fixed; }
            set { _fixed = value; }
        }

        public bool Dragable
        {
            get { return _dragable; }
            set { _dragable = value; }
        }

        public bool Shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        public Color Tone
        {
            get { return _tone; }
            set { _tone = value; }
        }

        public Texture2D FrontTexture
        {
            get { return _frontTexture; }
            set { _frontTexture = value; }
        }

        public Texture2D BackTexture
        {
            get { return _backTexture; }
            set { _backTexture = value; }
        }

        public float PosX
        {
            get { return _posX; }
            set { _posX = value; }
        }

        public float PosY
        {
            get { return _posY; }
            set { _posY = value; }
        }

        public Vector2 getTopLeft()
        {
            return new Vector2(_posX, _posY);
        }

        /// <summary>
        /// The corner methods treat the position as the top-left and ignore both angle and rotation
        /// centre. Position (100, 50) with a 40 by 20 source at scale 1 gives a top-right of (140,
        /// 50).
        /// </summary>
        public Vector2 getTopRight()
        {
            return new Vector2(_posX + _scaleX * _sourceRectangle.Width, _posY);
        }

        public Vector2 getBottomLeft()
        {
            return new Vector2(_posX, _posY + _scaleY * _sourceRectangle.Height);
        }

        public Vector2 getBottomRight()
        {
             return new Vector2(_posX + _scaleX * _sourceRectangle.Width, _posY + _scaleY * _sourceRectangle.Height);
            
        }

        public Rectangle SourceRectangle
        {
            get { return _sourceRectangle; }
            set { _sourceRectangle = value; }
        }

        public float ScaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }

        public float ScaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; }
        }

        public float Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public float RotationCenterX
        {
            get { return _rotationCenterX; }
            set { _rotationCenterX = value; }
        }

        public float RotationCenterY
        {
            get { return _rotationCenterY; }
            set { _rotationCenterY = value; }
        }

        public SpriteEffects SpriteEffect
        {
            get { return _spriteEffect; }
            set { _spriteEffect = value; }
        }

        public float LayerDepth
        {
            get { return _layerDepth; }
            set { _layerDepth = value; }
        }

        public bool FlippedHorizontally
        {
            get { return _flippedHorizontally; }
            set { _flippedHorizontally = value; }
        }

        public bool FlippedVertically
        {
            get { return _flippedVertically; }
            set { _flippedVertically = value; }
        }

        public float Width
        {
            get { return _scaleX * _sourceRectangle.Width; }
            // Setting Width to 100 on a 50-pixel source gives ScaleX 2. ScaleY is untouched, so
            // the aspect ratio changes unless Height is set too.
            set { _scaleX = value / _sourceRectangle.Width; }
        }

        public float Height
        {
            get { return _scaleY * _sourceRectangle.Height; }
            set { _scaleY = value / _sourceRectangle.Height; }
        }

        /// <summary>
        /// SpriteEffect is assigned, not combined, so after both flips it holds only the last one's
        /// effect while each flag keeps its own state.
        /// </summary>
        public void flipVertically()
        {
            if (_flippedVertically)
            {
                _flippedVertically = false;
                if (_backTexture == null) SpriteEffect = SpriteEffects.None;
            }
            else
            {
                _flippedVertically = true;
                if (_backTexture == null) SpriteEffect = SpriteEffects.FlipVertically;
            }
        }

        public void flipHorizontally()
        {
            if (_flippedHorizontally)
            {
                _flippedHorizontally = false;
                if (_backTexture == null) SpriteEffect = SpriteEffects.None;
            }
            else
            {
                _flippedHorizontally = true;
                if (_backTexture == null) SpriteEffect = SpriteEffects.FlipHorizontally;
            }
        }

        public Rectangle surroundingRect()
        {
            // Unlike the corner methods, this box is centred on the rotation point. Position (100,
            // 50), a 40 by 20 source at scale 1 and a centre of (20, 10) give (80, 40, 40, 20);
            // the casts truncate toward zero.
            return new Rectangle((int)(_posX - _rotationCenterX*_scaleX), (int)(_posY - _rotationCenterY*_scaleY), (int)(_sourceRectangle.Width * _scaleX), (int)(_sourceRectangle.Height * _scaleY));
        }

        public Animation2D LeftClickAnimation
        {
            get { return _leftClickAnimation; }
            set { _leftClickAnimation = value; }
        }
        public Animation2D RightClickAnimation
        {
            get { return _rightClickAnimation; }
            set { _rightClickAnimation = value; }
        }

        /// <summary>
        /// Only sets Active, so an animation that is already running is not restarted, because its
        /// Ticker is left as it is.
        /// </summary>
        public virtual void handleLeftClick()
        {
            if (_clickable && LeftClickAnimation != null)
                _leftClickAnimation.Active = true;
        }

        public virtual void handleRightClick()
        {
            if (_clickable && RightClickAnimation != null)
                _rightClickAnimation.Active = true;
        }

        public virtual void handleLeftDrag()
        {
            // The position is set straight to the coordinates in the mouse handler's left-button
            // LastState, so the point where the object was grabbed does not stay under the cursor.
            if (_dragable)
            {
                _posX = MouseHandler.instance().LeftButton.LastState.X;
                _posY = MouseHandler.instance().LeftButton.LastState.Y;
            }
        }
        
        /// <summary>
        /// Empty, so right drags have no effect unless a subclass overrides this method.
        /// </summary>
        public virtual void handleRightDrag() 
        { 
        }

    }
}
