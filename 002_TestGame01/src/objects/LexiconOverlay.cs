/*
 * Builds the overlay stage that Game1 puts in slot 2 while the lexicon is shown. It holds a sound
 * toggle, a back button, a frame and two active animations. initialize creates new lists, so
 * calling it again drops earlier objects; Game1 calls it in LoadContent and again in startLexicon.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.animations;
using TestGame01.lexicon;
namespace TestGame01.objects
{
	//Overlay für das Lexikon für die Rückkehr zum Kochbuch und für die Umstellungen wie Geräuschabstellung etc.
	internal class LexiconOverlay : Stage
	{
		CloseLexiconButton _backButton;
		internal CloseLexiconButton BackButton { get { return _backButton; } set { _backButton = value; } }
		public void initialize(Game1 parentGame)
		{
			_drawable2Ds = new List<Object2D>();
			_animations = new List<Animation2D>();
			_parentGame = parentGame;
			// The back button sits at the display centre less (512, 300). On a 1920x1080 display
			// that is (448, 240).
			_backButton = new CloseLexiconButton(_parentGame.Content.Load<Texture2D>("decoration/menu/exit"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width/2 - 512, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height/2 - 300 ,_parentGame );
			_backButton.RotationCenterX = 0;
			_backButton.RotationCenterY = 0;
			_backButton.Clickable = true;
			Object2D sound;
			// The sound button's texture follows the current mute flag.
			if (_parentGame.SoundMuted)
			{
				sound = new SoundButton(_parentGame.Content.Load<Texture2D>("decoration/menu/mute"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 513, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 302, parentGame);
			}
			else
			{
				sound = new SoundButton(_parentGame.Content.Load<Texture2D>("decoration/menu/sound"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 513, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 302, parentGame);
			}
            if (parentGame.SoundMuted)
            {
				sound.FrontTexture = _parentGame.Content.Load<Texture2D>("decoration/menu/mute");
			}
			sound.RotationCenterX = 0;
			sound.RotationCenterY = 85;
			_drawable2Ds.Add(sound);
			sound.Clickable = true;

			//Reihenfolge: hinten zu vorne
			_drawable2Ds.Add(_backButton);

			// The frame's position comes from the default adapter's display mode, and it gets
			// LayerDepth 1.
			Object2D frame = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/frame"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 -1, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
			_drawable2Ds.Add(frame);
            frame.LayerDepth = 1f;
			// The EscapeToKitchen animation is attached to the frame, with offset 0, and is active
			// at once.
			EscapeToKitchen escape = new EscapeToKitchen(frame, _parentGame, 0);
			escape.Active = true;
			_animations.Add(escape);

			// An invisible object carries the PauseGame animation, which receives this stage.
			Object2D pauseObj = new Object2D(parentGame.Content.Load<Texture2D>("decoration/invisible"), 0, 0);
            _drawable2Ds.Add(pauseObj);
            PauseGame pause = new PauseGame(pauseObj, this);
            _animations.Add(pause);
            pause.Active = true;

        }
	}
}
