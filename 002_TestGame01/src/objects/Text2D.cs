/*
 * Carries the settings needed to draw a line of text (font name, string, colour, position,
 * rotation, scale, sprite effect, layer depth, shadow and visibility), with no drawing or
 * measuring logic of its own. The constructors set only the text and position, plus optionally the
 * colour and font. Everything else starts at its default, such as black, scale 1, no rotation and
 * visible.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.objects
{
    class Text2D
    {
        /// <summary>
        /// Used unless the five-argument constructor or the FontName setter gives another name.
        /// </summary>
        private String _fontName = "SegoePrint24";
        private bool _shadow = false;
        private String _text = "";
        /// <summary>
        /// Stays black unless a constructor with a colour or the Tone setter changes it; Object2D
        /// defaults to white instead.
        /// </summary>
        private Color _tone = Color.Black;
        private float _posX = 0;
        private float _posY = 0;
        private float _angle = 0;
        private float _rotationCenterX = 0;
        private float _rotationCenterY = 0;
        private float _scaleX = 1;
        private float _scaleY = 1;
        private SpriteEffects _spriteEffect = SpriteEffects.None;
        private float _layerDepth = 0.1f;
        /// <summary>
        /// These flags are plain values here; unlike in Object2D, setting them does not change
        /// SpriteEffect.
        /// </summary>
        private bool _flippedVertically = false;
        private bool _flippedHorizontally = false;
        private bool _visible = true;

        /// <summary>
        /// Positions arrive as whole numbers and are stored as floats, so fractional positions need
        /// the PosX and PosY setters.
        /// </summary>
        public Text2D(string text, int posX, int posY)
        {
            _text = text;
            _posX = posX;
            _posY = posY;
        }

        public Text2D(string text, int posX, int posY, Color tone)
        {
            _text = text;
            _posX = posX;
            _posY = posY;
            _tone = tone;
        }

        public Text2D(string text, int posX, int posY, Color tone, string fontName)
        {
            _text = text;
            _posX = posX;
            _posY = posY;
            _tone = tone;
            _fontName = fontName;
        }

        public String FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }

        public bool Shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        /// <summary>
        /// Every constructor overwrites the empty default, and a null passed in is stored
        /// unchanged.
        /// </summary>
        public String Text
        {
            get { return _text; }
            set { _text = value; }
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

        public Color Tone
        {
            get { return _tone; }
            set { _tone = value; }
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

        public bool FlippedVertically
        {
            get { return _flippedVertically; }
            set { _flippedVertically = value; }
        }

        public bool FlippedHorizontally
        {
            get { return _flippedHorizontally; }
            set { _flippedHorizontally = value; }
        }

        /// <summary>
        /// PauseGame hides the texts that are visible at pause time and later shows only those
        /// again, so a text hidden before the pause stays hidden.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
       
    }
}
