/*
 * A menu button that flips the game's SoundMuted flag on each left click. It swaps its own texture
 * to the sound or mute icon for the new state.
 */
namespace TestGame01.objects {
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    /// <summary>
    /// Class that represents the Menu Sound Toggle Button.
    /// </summary>
    class SoundButton : Object2D {

        /// <summary>
        /// The game whose SoundMuted flag is read by the other sound-playing objects before they
        /// play anything.
        /// </summary>
        private Game1 _parentGame;

        public SoundButton(Texture2D texture, float posX, float posY, Game1 parent) {

            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            
            _parentGame = parent;

        }

        /// <summary>
        /// Handler for left-clicks on this object.
        /// Toggle the sound between muted and unmuted.
        /// </summary>
        public override void handleLeftClick() {

            // The texture loaded shows the state after the click: unmuting loads the sound icon,
            // and muting loads the mute icon.
            if(_parentGame.SoundMuted) {
                _parentGame.SoundMuted = false;
                _frontTexture = _parentGame.Content.Load<Texture2D>("decoration/menu/sound");
            }
            else {
                _parentGame.SoundMuted = true;
                _frontTexture = _parentGame.Content.Load<Texture2D>("decoration/menu/mute");
            }
        }
    }
}
