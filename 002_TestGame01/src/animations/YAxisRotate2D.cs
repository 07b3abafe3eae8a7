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
	 * Führt eine Rotation des mit der aktivierten Ressource "animatedObj" verbundenen Objekts um
	 * seine y-Achse für einen Zeitraum von "duration" Frames durch.
	 * 
	 * Das Objekt wird um "fullRotations"*360° gedreht.
	 * Die Animation beginnt mit einem Verzug von "offset" Takten.
	 * */
	internal class YAxisRotate2D:Animation2D
	{
		/// <summary>
		/// Width at construction; the scale swings between 0 and this value.
		/// </summary>
		float _maxScale;
		float _fullRotations;

      public YAxisRotate2D (Object2D animatedObj, int offset, int duration ,float fullRotations) {
        // Durations divisible by 30 or 50 get one extra frame.
        if (duration % 30 == 0 || duration % 50 == 0) duration = duration + 1;
        AnimatedObject = animatedObj;
			_maxScale = animatedObj.ScaleX;
			Offset = offset;
			Duration = duration;
			_fullRotations = fullRotations;

		}
		protected  override void frameEffect()
		{
			if(Duration > -1){
				// cos(4π·t/(Duration/fullRotations)) gives two width cycles per rotation, so the
				// object narrows to zero twice per turn.
				float scale = _maxScale*0.5f*((float)Math.Cos(4*Math.PI*(Ticker-Offset)/(Duration/_fullRotations))+1);
				AnimatedObject.ScaleX = scale;
				float afterScale = _maxScale*0.5f*((float)Math.Cos(4*Math.PI*(Ticker+1-Offset)/(Duration/_fullRotations))+1);
				float beforeScale = _maxScale*0.5f*((float)Math.Cos(4*Math.PI*(Ticker-1-Offset)/(Duration/_fullRotations))+1);
				// A local minimum of the width is the edge-on moment, where the side shown is
				// switched.
				if (scale <= afterScale && scale <= beforeScale)
				{
			/*Wenn die Skalierung beim nächsten Wert wieder stärker anliegt, vertikale Spiegelung, sonst keine*/
					AnimatedObject.flipVertically();
				}
			}
			else{
				float scale = _maxScale*0.5f*((float)Math.Cos(4*Math.PI*(Ticker%60-Offset)/(60/_fullRotations))+1);
				AnimatedObject.ScaleX = scale;
				float afterScale = _maxScale*0.5f*((float)Math.Cos(4*Math.PI*(Ticker%60+1-Offset)/(60/_fullRotations))+1);
				float beforeScale = _maxScale*0.5f*((float)Math.Cos(4*Math.PI*(Ticker%60-1-Offset)/(60/_fullRotations))+1);
				if (scale <= afterScale && scale <= beforeScale)
				{
					/*Wenn die Skalierung beim nächsten Wert wieder stärker anliegt, vertikale Spiegelung, sonst keine*/
					AnimatedObject.flipVertically();
				}
			}
		}
	}
}
