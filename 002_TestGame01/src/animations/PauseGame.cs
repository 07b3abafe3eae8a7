/*
 * Pauses and resumes a stage in response to its TogglePause flag. Pausing records each active
 * animation except itself, each clickable and each dragable object and each visible text, then
 * switches them all off and sets Paused. Resuming switches back on exactly what was recorded and
 * clears Paused. Either way TogglePause is cleared, so one request toggles only once.
 */
using System.Collections.Generic;
using TestGame01.objects;

namespace TestGame01.animations
{
    class PauseGame : Animation2D
    {
        /// <summary>
        /// These lists hold only what the last pause switched off, so resuming leaves alone any
        /// items that were already off before it.
        /// </summary>
        private List<Object2D> _clickables = new List<Object2D>();
        private List<Object2D> _dragables = new List<Object2D>();
        private List<Animation2D> _activeAnimations = new List<Animation2D>();
        private List<Text2D> _visibleTexts = new List<Text2D>();
        private Stage _parentStage;

        public PauseGame(objects.Object2D animatedObj, Stage parent)
        {
            _animatedObject = animatedObj;
            _parentStage = parent;
            _offset = 0;
            // With offset 0 and duration -1, the inherited tick logic calls frameEffect on every
            // tick while this is active, so a request is seen on the next tick.
            _duration = -1;
        }

        protected override void frameEffect()
        {
            //ON TOGGLEPAUZE
            if(_parentStage.TogglePause)
            {
                // Paused is already set, so this request resumes the stage.
                if (_parentStage.Paused)
                {
                    foreach(Animation2D anim in _activeAnimations)
                    {
                        anim.Active = true;
                    }
                    foreach(Object2D clic in _clickables)
                    {
                        clic.Clickable = true;
                    }
                    foreach(Object2D drag in _dragables)
                    {
                        drag.Dragable = true;
                    }
                    foreach(Text2D txt in _visibleTexts)
                    {
                        txt.Visible = true;
                    }

                    _parentStage.Paused = false;
                    _parentStage.TogglePause = false;
                }
                else
                {
                    //remember animations
                    _activeAnimations = new List<Animation2D>();
                    // remember clickables
                    _clickables = new List<Object2D>();
                    // remember dragables
                    _dragables = new List<Object2D>();
                    // remember texts
                    _visibleTexts = new List<Text2D>();

                    // Excluding this instance keeps the pause animation active while the stage is
                    // paused, which it needs in order to notice the later resume request.
                    foreach (Animation2D anim in _parentStage.Animations)
                    {
                        if (anim.Active && anim != this ) //remember active animations except pause animation
                        {
                            _activeAnimations.Add(anim);
                            anim.Active = false;
                        }
                    }

                    // An object that is both clickable and dragable is recorded in both lists and
                    // loses both abilities.
                    foreach (Object2D obj in _parentStage.Drawable2Ds)
                    {
                        if (obj.Clickable) //remember clickables
                        {
                            _clickables.Add(obj);
                            obj.Clickable = false;
                        }
                        if (obj.Dragable) // remember dragables
                        {
                            _dragables.Add(obj);
                            obj.Dragable = false;
                        }
                    }
                    foreach (Text2D txt in _parentStage.Texts2D)
                    {
                        if(txt.Visible) // remember visible texts
                        {
                            _visibleTexts.Add(txt);
                            txt.Visible = false;
                        }
                    }

                    _parentStage.Paused = true;
                    _parentStage.TogglePause = false;
                }
            }
        }
    }
}
