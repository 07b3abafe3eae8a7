using System;
using Microsoft.Xna.Framework;
using TestGame01.objects;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.animations
{
    /// <summary>
    /// Keeps the helper's mouth attached to the helper and switches its texture at random every 8
    /// ticks. The duration of -1 makes it run without end.
    /// </summary>
    class HelperMouth : Animation2D
    {
        private Game1 _parentGame;
        private int currentMouth;
        private int lastMouth;
        private int lastMouthCount;
        private Helper _parentHelper;

        public HelperMouth(Object2D animatedObj, Helper parentHelper, Game1 parentGame)
        {
            _animatedObject = animatedObj;
            _offset = 0;
            _duration = -1;
            _parentGame = parentGame;
            _parentHelper = parentHelper;
        }

        protected override void frameEffect()
        {
            // The fixed offset follows the helper every frame, so the mouth moves with it.
            _animatedObject.PosX = _parentHelper.PosX + 62;
            _animatedObject.PosY = _parentHelper.PosY - 30;
           
            //random select mouth texture 
            if (_ticker % 8 == 0)
            {
                Random rand = new Random();
                // Redraws only once the same mouth has shown more than twice in a row. Before
                // that, currentMouth keeps its value and the same texture is set again.
                while (lastMouth == currentMouth && lastMouthCount > 2)
                {
                    // The upper bound is exclusive, so this returns 0, 1 or 2, one value per mouth
                    // texture.
                    currentMouth = rand.Next(0, 3);
                }
                if (currentMouth == 0)
                {
                    _animatedObject.FrontTexture = _parentGame.Content.Load<Texture2D>("decoration/helper/helper mouth close");
                }
                else if (currentMouth == 1)
                {
                    _animatedObject.FrontTexture = _parentGame.Content.Load<Texture2D>("decoration/helper/helper mouth open");
                }
                else
                {
                    _animatedObject.FrontTexture = _parentGame.Content.Load<Texture2D>("decoration/helper/helper mouth smile");
                }

                //prevent mouth repetition
                if (lastMouth == currentMouth) { 
                    lastMouthCount++; 
                } else {
                    // A new mouth has now been shown once.
                    lastMouth = currentMouth; 
                    lastMouthCount = 1;
                }
            } 
        }

    }
}
