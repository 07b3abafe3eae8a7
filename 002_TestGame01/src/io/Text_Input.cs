namespace TestGame01.io {
    using System;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    /// <summary>
    /// Klasse dient zur Erkennung von Tasteneingaben um in Textfelder zu schreiben
    /// </summary>
    class Text_Input {
        // InputText ist der String mit den Eingaben
        public string InputText = "";
        /// <summary>
        /// Keys.None means no key is being held. A key counts again only once it has been released.
        /// </summary>
        private Keys lastKey; // Keys enum is just a wrapper for int, so Keys.None stands for no key

        /// <summary>
        /// Update should be called by frame or by key as seen fit.
        /// A key held down is only registered once until it is released.
        /// </summary>
        public void Update() {
            KeyboardState currentKeyboardState = Keyboard.GetState();
           
            // Release check: only when the last key has gone up can a new key be taken.
            if(currentKeyboardState.IsKeyUp(lastKey)) {
                lastKey = Keys.None;
            }

            KeyboardState arrayKeyboardState = Keyboard.GetState();
            if((arrayKeyboardState.GetPressedKeys().Length > 0) // input happened in this frame
                && (lastKey == Keys.None)) { // no key is still held from before
              
                // If several keys are pressed together, only the first one in the pressed list is
                // used.
                lastKey = Keyboard.GetState().GetPressedKeys()[0];
                if(lastKey != Keys.Back) {

                    // The text is capped at 15 characters; keys pressed after that are ignored.
                    if(InputText.Length < 15) {          //avg. texts at about 10-15 chars long
                        // The Keys value is cast straight to a char. For letter, digit and space
                        // keys the enum value matches the ASCII code, so A gives 'A'; other keys
                        // add nothing.
                        if((lastKey >= Keys.A && lastKey <= Keys.Z) || (lastKey >= Keys.D0 && lastKey <= Keys.D9) || lastKey == Keys.Space) {
                            InputText = InputText + (char) lastKey;
                        }
                        return;
                    }
                    else {
                        return;
                    }
                }
                //one could use isKeyDown in the next line but it would allow removing one char per frame (60 a second => c|-| @ r a c | | ( -> car -> ca -> c -> ""
                if(InputText.Length != 0) {
                    InputText = InputText.Substring(0, InputText.Length - 1);
                    return;
                }
                else {
                    return;
                }
            }
        }
    }
}
