using Microsoft.Xna.Framework.Graphics;
using TestGame01.animations;
using TestGame01.objects;
using Microsoft.Xna.Framework;

namespace TestGame01.objects
{
    /// <summary>
    /// Button that closes the lexicon overlay and brings the menu back over the paused game.
    /// </summary>
    class CloseLexiconButton : Object2D
    {
        private Game1 _parentGame;

        public CloseLexiconButton(Texture2D texture, float posX, float posY, Game1 parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = (_sourceRectangle.Width / 2);
            _rotationCenterY = (_sourceRectangle.Height / 2);
            _parentGame = parent;
        }

        public override void handleLeftClick()
        {
            // The click sound is loaded on every click but only played when sound is not muted.
            var effect = _parentGame.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted)
            {
                effect.Play();
            }
            // The menu is re-initialized before it is put on layer 2, so it never shows stale
            // state; layer 3 is cleared so the overlay stops drawing. It gets the flags of the scene
            // under it: the kitchen's menu quits, a minigame's leads back to the kitchen.
            bool inKitchen = _parentGame.StageLayer[1] is kitchen.Kitchen;
            _parentGame.Menu.initialize(_parentGame, inKitchen, !inKitchen);
            _parentGame.StageLayer[3] = null;
            _parentGame.StageLayer[2] = _parentGame.Menu;
            // Layer 1 must already hold a stage here, or this line throws.
            _parentGame.StageLayer[1].TogglePause = true;
        }
    }
}
