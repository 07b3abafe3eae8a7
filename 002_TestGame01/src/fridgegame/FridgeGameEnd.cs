/*
 * Ends a fridge round over 240 ticks counted from its offset. If at least 80% of the frazzles were
 * found, applause plays 80 ticks after the offset. Two ticks before the end, the user's Game3
 * progress may rise, the music stops and startKitchen(true) is called.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.objects;
using TestGame01.animations;

namespace TestGame01.fridgegame
{
    class FridgeGameEnd : Animation2D
    {
        private Fridgegame _parentFridgegame;
        public FridgeGameEnd(Object2D animatedObj, Fridgegame parentFridgegame, int offset)
        {
            _animatedObject = animatedObj;
            _parentFridgegame = parentFridgegame;
            _offset = offset;
            _duration = 240;
        }

        protected override void frameEffect()
        {
            // The float cast avoids integer division. For example, 8 of 10 frazzles found gives
            // 0.8, which qualifies.
            float foundLevel = (float)_parentFridgegame.FoundObjects / _parentFridgegame.ThreadedFrazzles().Count;
            if (_ticker == _offset + 10 * 8 && foundLevel >= 0.8)
            {
                MediaPlayer.Stop();
                var effect = _parentFridgegame.ParentGame.Content.Load<SoundEffect>("sounds/clap");
                if (!_parentFridgegame.ParentGame.SoundMuted)
                {
                    effect.Play(0.7f, 0, 0);
                }
            }
            if (_ticker == _offset + (_duration - 2))
            {
                if (_parentFridgegame.ParentGame.CurrentUser.Game3 < 3 && foundLevel >= 0.8)
                {
                    // Progress rises by one only when the round's difficulty is above it. Game3 at
                    // 1 played on difficulty 2 becomes 2, while replaying difficulty 1 leaves it
                    // at 1.
                    if (_parentFridgegame.ParentGame.CurrentUser.Game3 < _parentFridgegame.Difficulty)
                    {
                        _parentFridgegame.ParentGame.CurrentUser.Game3 += 1;
                    }
                }
                MediaPlayer.Stop();
                _parentFridgegame.ParentGame.startKitchen(true);
            }
        }
    }
}
