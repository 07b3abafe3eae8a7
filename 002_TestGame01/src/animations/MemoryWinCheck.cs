/*
 * Watches a memory game on every frame until all of its cards are found, then runs a timed ending.
 * The first frame on which every card in AllCards is Found records the current tick. 80 ticks
 * later the music stops and a clap plays unless sound is muted. From 301 ticks on, the player's
 * Game1 progress can rise and the kitchen stage is started.
 */
using System;

using TestGame01.objects;

namespace TestGame01.animations
{
    class MemoryWinCheck : Animation2D
    {
        private memory.Memory _parentMemory;
        /// <summary>
        /// -1 means no full set has been seen yet. Once set, it is never reset, so the ending
        /// timeline counts from the first complete frame.
        /// </summary>
        private int _allFoundTime = -1;

        public MemoryWinCheck(Object2D animatedObj, memory.Memory parent)
        {
            _animatedObject = animatedObj;
            _parentMemory = parent;
            _offset = 0;
            _duration = -1;
        }

        protected override void frameEffect()
        {
            bool allFound = true;
            memory.MemoryCard currentCard;
            Microsoft.Xna.Framework.Audio.SoundEffect clap;
          

            //memory check     
            memory.MemoryCard[,] cards = _parentMemory.AllCards;
            int xmax = cards.GetUpperBound(0);
            int ymax = cards.GetUpperBound(1);

            // Bounds come from the array itself, so any grid size works. A single face-down card
            // is enough to keep allFound false.
            for (int x = cards.GetLowerBound(0); x <= xmax; x++)
            {
                for (int y = cards.GetLowerBound(1); y <= ymax; y++)
                {
                    currentCard = cards[x, y];
                    if (!currentCard.Found)
                    {
                        allFound = false;

                    }
                }
            }

            //ending

            if (allFound && _allFoundTime == -1)
            {
                _allFoundTime = _ticker;
            }

            if (_allFoundTime > -1)
            {
                // Example: if all cards are found at tick 500, the clap plays at tick 580 and the
                // kitchen switch happens from tick 801 on.
                if (_ticker - _allFoundTime == 80)
                {
                    //Sounds abspielen

                    Microsoft.Xna.Framework.Media.MediaPlayer.Stop();
                    clap = _parentMemory.ParentGame.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("sounds/clap");
                    if (!_parentMemory.ParentGame.SoundMuted)
                    {
                        clap.Play(0.8f, 0.0f, 0.0f);
                    }

                }

                if (_ticker - _allFoundTime > 300)
                {

                    // The value is raised by one only while it is below both 3 and Difficulty, so
                    // it can never pass the smaller of the two.
                    if (_parentMemory.ParentGame.CurrentUser.Game1 < 3 && _parentMemory.ParentGame.CurrentUser.Game1 < _parentMemory.Difficulty)
                    {
                        _parentMemory.ParentGame.CurrentUser.Game1 = _parentMemory.ParentGame.CurrentUser.Game1 + 1;
                    }

                    _parentMemory.ParentGame.startKitchen(true);

                }
            }
        }
    }
}
