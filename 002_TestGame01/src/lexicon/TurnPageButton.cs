/*
 * A lexicon button that turns one page forward or back when clicked; its direction is fixed at
 * construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;


using TestGame01.objects;
using TestGame01.animations;

namespace TestGame01.lexicon
{
    class TurnPageButton : Object2D
    {
        private bool _turnForward;
        private Lexicon _parentLexicon;
        

        public TurnPageButton(Microsoft.Xna.Framework.Graphics.Texture2D frontTexture, int posX, int posY, Lexicon parent, bool turnForward) 
            : base(frontTexture, posX, posY)
        {
            _parentLexicon = parent;
            _turnForward = turnForward;
            _clickable = true;
        }



        /// <summary>
        /// CurrentPageIndex and TurnForward are both set before loadCurrentPageContent is called,
        /// so the lexicon already holds the new page and direction when it loads. The two branches
        /// differ only in the sign of the step and the flag.
        /// </summary>
        public override void handleLeftClick()
        {
            if (_turnForward)
            {
                _parentLexicon.CurrentPageIndex++;
                _parentLexicon.TurnForward = true;
                _parentLexicon.loadCurrentPageContent();
            }
            else
            {
                _parentLexicon.CurrentPageIndex--;
                _parentLexicon.TurnForward = false;
                _parentLexicon.loadCurrentPageContent();
            }
        }
    }
}
