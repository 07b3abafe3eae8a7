/*
 * Sets up the intro stage: a tiled background, a centred logo that starts fully transparent, a
 * hidden cursor and the intro song. It then schedules a fade in, a fade out, an escape animation
 * and a switch to the ID screen.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using TestGame01.objects;

namespace TestGame01.identification_screen
{
    class Intro : Stage
    {
        private Text2D testText;

        public void initialize(Game1 parent)
        {
            _drawable2Ds = new List<Object2D>();
            _animations = new List<TestGame01.animations.Animation2D>();

            _parentGame = parent;

            
            _backgroundTile = _parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("backgroundTiles/background_intro");

            Object2D logo = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/veldadex_color"),
                                                        Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2,
                        Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2, 800);
            
            _drawable2Ds.Add(logo);

            _parentGame.CursorVisible = false;
            Microsoft.Xna.Framework.Media.Song introSong = _parentGame.Content.Load<Microsoft.Xna.Framework.Media.Song>("sounds/introsong");
            Microsoft.Xna.Framework.Media.MediaPlayer.Play(introSong);
            // Alpha 0 keeps the logo invisible until the fade in begins.
            logo.Tone = new Color(255, 255, 255, 0);
            

            // If the two numbers are start tick and length, as in the other animations, the logo
            // fades in over ticks 60 to 200, holds, and fades out over ticks 280 to 380.
            TestGame01.animations.Fade fadeIn = new animations.Fade(logo, 60, 140, 0.0f, 1.0f);
            TestGame01.animations.Fade fadeOut = new animations.Fade(logo, 280, 100, 1.0f, 0.0f);
            TestGame01.animations.WaitForID_Screen waitForIDs;
            TestGame01.animations.EscapeIntro exitAni = new TestGame01.animations.EscapeIntro(logo, _parentGame, 0);

            _animations.Add(fadeIn);
            fadeIn.Active = true;
            _animations.Add(fadeOut);
            fadeOut.Active = true;
            _animations.Add(exitAni);
            exitAni.Active = true;
            // Offset 380 is the tick at which the fade out ends.
            waitForIDs = new animations.WaitForID_Screen(logo, parent, 380);
            _animations.Add(waitForIDs);
            waitForIDs.Active = true;

        }
    }
}
