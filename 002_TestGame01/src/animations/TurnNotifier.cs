/*
 * Signals two moments of a memory card's turn to the card's game. On the tick equal to offset + 1
 * it plays the flap sound, unless sound is muted, and reports the card as being turned. On the
 * tick equal to offset + duration it reports the turn as complete.
 */
using Microsoft.Xna.Framework.Audio;
using TestGame01.objects;

namespace TestGame01.animations
{
    class TurnNotifier : Animation2D
    {

        public TurnNotifier(Object2D animatedObj, int offset, int duration)
        {
            _offset = offset;
            _duration = duration;
            _animatedObject = animatedObj;
        }

        protected override void frameEffect()
        {
            memory.MemoryCard _animatedCard = (memory.MemoryCard)_animatedObject;
            if (_ticker == (_offset + 1))
            {
                SoundEffect _sf = _animatedCard.ParentGame.ParentGame.Content.Load<SoundEffect>("sounds/flap");
                if (!_animatedCard.ParentGame.ParentGame.SoundMuted)
                {
                    _sf.Play(0.2f, -0.3f, 0);
                }
                _animatedCard.ParentGame.cardBeingTurned(_animatedCard);
            }
            if (_ticker == (_offset + _duration))
            {
                _animatedCard.ParentGame.turnComplete();
            }
        }
    }
}
