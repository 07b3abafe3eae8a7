/*
 * Drives a Wimmelbild round once per frame: it advances the parent's frame counter, refreshes the
 * found-count and countdown texts, and handles both ends of the round. On timeout or a full find,
 * it stops the clock and makes every frazzle unclickable. It then counts EndCounter down by one
 * per frame. The timeout path also shows LoseText, and the win path plays a clap once and raises
 * Game2 progress. Once EndCounter reaches zero, the kitchen stage starts.
 */
using System;
using System.Linq;

using TestGame01.objects;

namespace TestGame01.animations
{
    class WimmelbildUpdate : Animation2D
    {
        private wimmelbild.Wimmelbild _parent;

        public WimmelbildUpdate(wimmelbild.Wimmelbild parent, Object2D animatedObj)
        {
            _animatedObject = animatedObj;
            _parent = parent;
            _offset = 0;
            _duration = -1;

        }

        public void updateTexts()
        {
            // The found count is the items to find minus those still on Suchliste: with 10 to find
            // and 3 left, it shows 7 / 10.
            _parent.FoundItems.Text = System.Convert.ToString(_parent.ItemsToFind - _parent.Suchliste.Count) + " / " + _parent.ItemsToFind;

            // Whole seconds left, at 60 frames a second. With MaxTime 7200 and Framecounter 1000,
            // 6200 frames remain, so secs = 6180 / 60 = 103, shown as 1:43. Seconds below 10 get a
            // leading zero.
            int secs = (_parent.MaxTime - _parent.Framecounter - (_parent.MaxTime - _parent.Framecounter) % 60) / 60;
            string minutes = System.Convert.ToString((secs - (secs % 60)) / 60);
            string seconds = System.Convert.ToString(secs % 60);

            if (secs % 60 < 10) { seconds = "0" + System.Convert.ToString(secs % 60); }

            if (!_parent.Stopcounting)
            {
                _parent.TimeDisplay.Text = minutes + ":" + seconds;
                
                
            }
            // Past MaxTime the remaining frames go negative, so the text is pinned to 0:00.
            if (_parent.Framecounter > _parent.MaxTime)
            {
                _parent.TimeDisplay.Text = "0:00";
            }
        }

        protected override void frameEffect()
        {
            
            _parent.Framecounter += 1;
            updateTexts();
            if (_parent.Framecounter >= _parent.MaxTime)
            {
                
                _parent.Stopcounting = true;                
                foreach (wimmelbild.Frazzle2 f in _parent.AllFrazzles)
                {
                    f.Clickable = false;
                }
                // This branch repeats on every frame after the timeout, so the Contains check
                // keeps LoseText from being added more than once.
                if (!_parent.Texts2D.Contains(_parent.LoseText))
                {
                    _parent.Texts2D.Add(_parent.LoseText);
                }
                  _parent.EndCounter -= 1;

            }
            if (_parent.EndCounter <= 0)
            {
                // Clearing AllFound here makes the win branch below skip this frame.
                _parent.AllFound = false;
                Microsoft.Xna.Framework.Media.MediaPlayer.Stop();
                _parent.ParentGame.startKitchen(true);
            }
            if (_parent.AllFound)
            {
                if (!_parent.ClapAlreadyPlayed)
                {
                    _parent.ClapAlreadyPlayed = true;
                    Microsoft.Xna.Framework.Audio.SoundEffect clap = _parent.ParentGame.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("sounds/clap");
                    if (!_parent.ParentGame.SoundMuted)
                    {
                        clap.Play(0.7f, 0.0f, 0.0f);
                    }
                }
                
                _parent.Stopcounting = true;  
                foreach (wimmelbild.Frazzle2 f in _parent.AllFrazzles)
                {
                    f.Clickable = false;
                }

                // This runs on each frame while AllFound holds, so Game2 rises by one per frame
                // until it reaches 3 or Difficulty.
                if (_parent.ParentGame.CurrentUser.Game2 < 3 && _parent.ParentGame.CurrentUser.Game2 < _parent.Difficulty)
                {
                    _parent.ParentGame.CurrentUser.Game2 = _parent.ParentGame.CurrentUser.Game2 + 1;
                }
                _parent.EndCounter -= 1;
            }

        }

    }
}
