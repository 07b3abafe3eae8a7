/*
 * Builds the menu overlay stage. initialize fills fresh drawable and animation lists with an exit
 * button, a sound toggle, a lexicon button, a frame and an invisible object. Buttons are placed by
 * offsets from the centre of the current display mode, so they follow the screen size. The ESC
 * animation on the frame and the pause animation on the invisible object are activated at once, so
 * both work as soon as the overlay runs. Book exposes the lexicon button so other objects, such as
 * Frazzle2, can read its position.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using TestGame01.animations;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.objects
{
    class MenuOverlay : Stage
    {
        private LexiconStartButton _book;

        internal LexiconStartButton Book
        {
            get { return _book; }
            set { _book = value; }
        }

        /// <summary>
        /// Both lists are replaced, so anything added before the call is dropped. exitOnLeave picks
        /// between quitting the game and returning to the kitchen. stopMusic is passed only to the
        /// kitchen button.
        /// </summary>
        public void initialize(Game1 parentGame, bool exitOnLeave,bool stopMusic)
        {
            _parentGame = parentGame;

            _drawable2Ds = new List<Object2D>();
            _animations = new List<Animation2D>();

            //Load exit Button
            if (exitOnLeave)
            {
                // The top-left button sits at centre minus 513 and 300; on a 1920x1080 display
                // that is 447 and 240.
                EndButton exit = new EndButton(_parentGame.Content.Load<Texture2D>("decoration/menu/exit"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 513, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 - 300, _parentGame);
                exit.RotationCenterX = 0;
                exit.RotationCenterY = 0;
                exit.LayerDepth = 0.999f;
                exit.Clickable = true;
                _drawable2Ds.Add(exit);
            }
            else {
                KitchenStartButton exit = new KitchenStartButton(_parentGame.Content.Load<Texture2D>("decoration/menu/exit"),
                 _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 513,
                 _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 - 300, _parentGame,stopMusic);
                exit.RotationCenterX = 0;
                exit.RotationCenterY = 0;
                exit.LayerDepth = 0.999f;
                exit.Clickable = true;
                _drawable2Ds.Add(exit);

            }

            //Load sound Button
            SoundButton sound;
            if (_parentGame.SoundMuted)
            {
                sound = new SoundButton(_parentGame.Content.Load<Texture2D>("decoration/menu/mute"),
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 513,
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 302, parentGame);
            }
            else
            {
                sound = new SoundButton(_parentGame.Content.Load<Texture2D>("decoration/menu/sound"),
                    _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 513,
                    _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 302, parentGame);
            }

            if (parentGame.SoundMuted) { sound.FrontTexture = _parentGame.Content.Load<Texture2D>("decoration/menu/mute"); }

            sound.RotationCenterX = 0;
            sound.RotationCenterY = 85;
            _drawable2Ds.Add(sound);
            sound.Clickable = true;

            //Load lexikon Button
            _book = new LexiconStartButton(_parentGame.Content.Load<Texture2D>("decoration/menu/lexikon"),0f,0f,_parentGame);
            // Width is set to 170 and ScaleY copies ScaleX, so both axes use one scale. On a
            // 1920-wide display, PosX is 960 + 512 - 85 = 1387.
            _book.Width = 170;
            _book.ScaleY = _book.ScaleX;
            _book.PosX = _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 + 512 - _book.Width / 2;
            _book.PosY = _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 - 301 + _book.Height/2;
            _book.Clickable = true;
            _book.LayerDepth = 0.999f;
            _drawable2Ds.Add(_book);
            
            
            
            //Animation for leaving the Menu
            Object2D frame = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/frame"), 
                (float)GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width/2-1, 
                (float)GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height/2);
            // The frame gets layer depth 0.9999, higher than the buttons' 0.999, and it carries
            // the ESC animation, starting at offset 0.
            _drawable2Ds.Add(frame);
            frame.LayerDepth = 0.9999f;
            TestGame01.animations.EscapeToKitchen escape = new TestGame01.animations.EscapeToKitchen(frame, _parentGame, 0);
            escape.Active = true;
            _animations.Add(escape);

            //animation to pause game when menu is shown
            Object2D invisible = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/invisible"), 0, 0);
            // The invisible object gives PauseGame something to animate, and PauseGame is also
            // handed this overlay.
            _drawable2Ds.Add(invisible);
            TestGame01.animations.PauseGame pause = new TestGame01.animations.PauseGame(invisible, this);
            _animations.Add(pause);
            pause.Active = true;
        }
    }
}
