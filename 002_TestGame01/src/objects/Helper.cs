/*
 * Builds a helper character sprite straight from content. The texture covers its whole source
 * rectangle and the pivot is set to (45, 218). A separate mouth object is placed 62 px right of
 * and 30 px above the helper's position and is linked back to the helper by a HelperMouth
 * animation. Callers must add Mouth and Animation to their stage themselves.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TestGame01.objects
{
    class Helper : Object2D
    {
        private String _balloon;
        private Object2D _mouth;
        private TestGame01.animations.HelperMouth _animation;

        public String Balloon
        {
            get { return _balloon; }
            set { _balloon = value; }
        }

        internal Object2D Mouth
        {
            get { return _mouth; }
            set { _mouth = value; }
        }

        internal TestGame01.animations.HelperMouth Animation
        {
            get { return _animation; }
            set { _animation = value; }
        }

        protected Game1 _parentGame;
        public Game1 ParentGame
        {
            get { return _parentGame; }
            set { _parentGame = value; }
        }

        public Helper(float posX, float posY, Game1 parent)
        {
            _parentGame = parent;
            _frontTexture = _parentGame.Content.Load<Texture2D>("decoration/helper/helper");
            _sourceRectangle = new Rectangle(0, 0, _frontTexture.Width, _frontTexture.Height);

            _rotationCenterX = 45;
            _rotationCenterY = 218;
            _posX = posX;
            _posY = posY;

            // The mouth is a separate drawable object, so its layer depth and visibility are set
            // apart from the body's.
            _mouth = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/helper/helper mouth smile"), posX + 62, posY - 30);
            _animation = new TestGame01.animations.HelperMouth(_mouth, this, _parentGame);
        }
    }
}
