/*
 * An animation that lets the player skip an intro. On each frame it runs, any held key or a
 * finished left or right click stops the background music, shows the cursor and switches the game
 * to the identification screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.io;
using TestGame01.objects;
namespace TestGame01.animations
{
    class EscapeIntro : Animation2D
    {
        Game1 _targetGame;
        public EscapeIntro(Object2D animatedObj, Game1 targetGame, int offset)
        {
            _animatedObject = animatedObj;
            _targetGame = targetGame;
            _offset = offset;
            _duration = -1;
        }
        protected override void frameEffect()
        {
            if((Keyboard.GetState().GetPressedKeys().Length > 0) || MouseHandler.instance().leftClicked() || MouseHandler.instance().rightClicked()) {
                MediaPlayer.Stop();
                _targetGame.CursorVisible = true;
                _targetGame.startID_Screen();
            }
        }
    }
}
