using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.objects;

namespace TestGame01.animations
{
	/**
	 * Wandelt Nutzereingaben mit der Tastatur in einen String um.
	 * */
	internal class StringInput : Animation2D
	{
		string _inputText="";
		Text2D _outputText;
		bool hasFocus = true;
		/// <summary>
		/// Counts frames with no key (or only Shift) down; a key is taken only after such a frame,
		/// so holding a key adds one character.
		/// </summary>
		int framesSinceLastKeyRelease;
		/// <summary>
		/// -1 means no limit.
		/// </summary>
		int _maxLength = 12;

		Color _originalTone;
		//Zum Rücksetzen des Textes nach Klicken eines neuen Textfeldes

		public string InputText { get { return _inputText; } set { _inputText=value; } }
		public bool HasFocus { get { return hasFocus; } set { hasFocus=value; } }
		public int MaxLength { get { return _maxLength; } set {_maxLength=value;} }
 
		public StringInput(Object2D animatedObj, Text2D outputText){
			_animatedObject = animatedObj;
			_offset = 0;
			_duration = -1;
			_outputText = outputText;
			_originalTone = _outputText.Tone;
		}
		protected override void frameEffect()
		{
			//Get the current keyboard state
			KeyboardState nowstate = Keyboard.GetState();

			Keys[] keysDown = nowstate.GetPressedKeys();

			int n = keysDown.Length;

			if (hasFocus)
			{
				_outputText.Tone = _originalTone;
				// Shift alone counts as released so Shift plus a letter still registers.
				if (n==0 || (n==1 && (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))))
				{

					framesSinceLastKeyRelease++;
				}
				else if (framesSinceLastKeyRelease > 0)
				{
					//check what keys are pressed
					if (n == 1)
					{
						//take out the keyDown code
						int x = (int)Keyboard.GetState().GetPressedKeys()[0];


						if (MaxLength == -1 || _inputText.Length < MaxLength)
						{

							// Key codes 65 to 90 are A to Z; adding 32 gives lower case. Code 64
							// is included and becomes '`', which is added as well.
							if (x >= 64 && x <= (int)Keys.Z)
							{
								char code = (char) (x + 32);
								_inputText = _inputText + code;

							}
							else
							{
								// Digit keys have codes 48 to 57, so they map to '0' to '9'; other keys
								// (keypad, function keys) add nothing.
								char code = (char) x;
								if (x >= (int)Keys.D0 && x <= (int)Keys.D9)
								{
									_inputText = _inputText + code;
								}
							}

							//preserve space character: this had to be done above; otherwise, space adds an extra letter for no reason
							if (Keyboard.GetState().IsKeyDown(Keys.Space))
							{
								_inputText += " ";
							}
						}

						//clear a chr. from string
						if (Keyboard.GetState().IsKeyDown(Keys.Back) &&
							 _inputText.Length > 0)
							_inputText = _inputText.Substring(0, _inputText.Length - 1);

					}
					//support two keys for upper case letters with Shift
					else if (n == 2)
					{
						// With Shift held, the key code is used without the +32 shift, so letters
						// come out upper case.
						if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
						{
							foreach (Keys key in Keyboard.GetState().GetPressedKeys())
							{
								if (MaxLength == -1 || _inputText.Length < MaxLength)
								{
									char code = (char) key;
									if ((key >= Keys.A && key <= Keys.Z) || (key >= Keys.D0 && key <= Keys.D9))
									{
										_inputText = _inputText + code;
									}

									//preserve space character: this had to be done above; otherwise, space adds an extra letter for no reason
									if (key == Keys.Space)
									{
										_inputText += " ";
									}
								}


								//clear a chr. from string
								if (key == Keys.Back &&
									 _inputText.Length > 0)
									_inputText = _inputText.Substring(0, _inputText.Length - 1);
							}
						}
					}

					//display our text
					_outputText.Text = _inputText;
					// Reset only when input was processed; the next key needs a release frame
					// first.
					framesSinceLastKeyRelease = 0;
				}
			}
			else
			{
				// A field without focus is drawn grey; focus brings back the tone saved at
				// construction.
				_outputText.Tone = new Color(50,50,50);
			}
		}
	}
}
