/*
 * An animation lasting one tick whose effect makes the cursor visible again and calls
 * startID_Screen. That call clears every stage slot, including the stage that holds this
 * animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.objects;

namespace TestGame01.animations
{
	/**
	 * Diese Animation wechselt nach einem fixen Offset zum ID-Screen
	 * 
	 * Animation läuft einen Takt.
	 * */
	internal class WaitForID_Screen:Animation2D
	{
		Game1 _targetGame;
		public WaitForID_Screen (Object2D animatedObj, Game1 targetGame ,int offset) {
			_animatedObject = animatedObj;
			_offset = offset;
			_targetGame = targetGame;
			_duration = 1;
		}
		protected  override void frameEffect()
		{
			_targetGame.CursorVisible = true;
			_targetGame.startID_Screen();

		}
	}
}
