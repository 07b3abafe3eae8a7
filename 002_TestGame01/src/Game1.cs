/*
 * Runs the game loop and owns the scene: ten stage slots in _stageLayer, drawn in index order,
 * hold the current minigame, its menu overlay and any tutorial. Each start method clears the
 * slots, builds a fresh minigame in slot 1, puts the menu in slot 2 and, when the current user's
 * counter is zero and the matching flag is false, adds a tutorial in slot 4. Each Update moves the
 * cursor sprite to the mouse, asks MouseHandler to check hover, clicks and drags, and matches the
 * music volume to the mute flag. It then ticks every stage and every Timed object. Draw sorts
 * sprites front to back, with depths taken from the slot index and each object's LayerDepth.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.objects;
using TestGame01.lexicon;
using TestGame01.identification_screen;
using TestGame01.kitchen;
using TestGame01.memory;
using TestGame01.wimmelbild;
using TestGame01.io;
using TestGame01.fridgegame;
namespace TestGame01
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// The start methods read these flags and show a tutorial only while the flag is false.
        /// </summary>
        bool _memoryTutorialDone = false;
        bool _fridgeTutorialDone = false;
        bool _wimmelTutorialDone = false;
        /// <summary>
        /// Read once by the first Update call, which clears it and opens the intro.
        /// </summary>
        bool start=true;
        /// <summary>
        /// When false, Draw leaves out the cursor sprite. WaitForID_Screen sets it back to true.
        /// </summary>
        bool _cursorVisible=true;
        User currentUser;
        string[] allUser;

        /// <summary>
        /// These instances exist from construction. Each start method replaces its own minigame
        /// with a fresh object, so state does not carry over between runs.
        /// </summary>
        identification_screen.Intro intro = new identification_screen.Intro();
        identification_screen.ID_Screen id_screen = new identification_screen.ID_Screen();
        kitchen.Kitchen kitchen = new kitchen.Kitchen();
        lexicon.Lexicon lexicon = new lexicon.Lexicon();
        /// <summary>
        /// Stays null until startWimmelbild runs, and memory stays null until startMemory runs.
        /// </summary>
        wimmelbild.Wimmelbild wimmelbild;
        fridgegame.Fridgegame fridge = new fridgegame.Fridgegame();
        memory.Memory memory;
        /// <summary>
        /// One menu object is reused across screens. Each start method calls initialize again with
        /// its own pair of flags.
        /// </summary>
        objects.MenuOverlay menu = new MenuOverlay();
        objects.LexiconOverlay lexiconmenu = new LexiconOverlay();
        //Menü, welches mit dem Kochbuch des Lexikons genutzt wird. 

        Object2D mouseCursor;
        //Cursor

        bool soundMuted=false;

        /// <summary>
        /// The index is the draw layer, so a higher slot covers a lower one. Null slots are skipped
        /// by both Draw and frameTick.
        /// </summary>
        Stage[] _stageLayer;

        /// <summary>
        /// MouseHandler is added in LoadContent. These objects are ticked after all stages in each
        /// frame.
        /// </summary>
        List<Timed> timedObjects = new List<Timed>();
        //Liste aller Objekte, die auf die Timer-Methode reagieren sollen

        List<Object2D> drawable2Ds = new List<Object2D>();
        //Liste aller anzuzeigenden Objekte, unabhängig vom Spielstand (Mauszeiger, Übergang zwischen Spielständen...).

        string bufferString = "";
        //Nutzereingaben

        public bool MemoryTutorialDone { get {return _memoryTutorialDone;} set {_memoryTutorialDone = value;}}
        public bool FridgeTutorialDone { get { return _fridgeTutorialDone; } set { _fridgeTutorialDone = value; } }
        public bool WimmelTutorialDone { get { return _wimmelTutorialDone; } set { _wimmelTutorialDone = value; } }
        internal User CurrentUser { get { return currentUser; } set { currentUser = value; } }
        public string[] AllUser { get { return allUser; } set { allUser = value; } }
        public bool CursorVisible { get { return _cursorVisible; } set { _cursorVisible = value; } }
        public bool SoundMuted { get { return soundMuted; } set { soundMuted = value; } }

        internal identification_screen.Intro Intro { get { return intro; } set { intro = value; } }
        internal identification_screen.ID_Screen Id_screen { get { return id_screen; } set { id_screen = value; } }
        internal kitchen.Kitchen Kitchen { get { return kitchen; } set { kitchen = value; } }
        internal lexicon.Lexicon Lexicon { get { return lexicon; } set { lexicon = value; } }
        internal memory.Memory Memory { get { return memory; } set { memory = value; } }
        internal wimmelbild.Wimmelbild Wimmelbild { get { return wimmelbild; } set { wimmelbild = value; } }
        internal fridgegame.Fridgegame Fridge { get { return fridge; } set { fridge = value; } }
        internal MenuOverlay Menu { get { return menu; } set { menu = value; } }
        internal LexiconOverlay Lexiconmenu{ get { return lexiconmenu; } set { lexiconmenu = value; } }

        internal Stage[] StageLayer { get { return _stageLayer; } set { _stageLayer = value; } }

        internal List<Timed> TimedObjects { get { return timedObjects; } }
        internal List<Object2D> Drawable2Ds { get { return drawable2Ds; } }

        public string BufferString { get { return bufferString; } set { bufferString = value; } }


        /// <summary>
        /// startKitchen checks this flag together with the user's Game1 counter.
        /// </summary>
        bool kitchenTutorialDone = false;


    public bool KitchenTutorialDone
    {
      get { return kitchenTutorialDone; }
      set { kitchenTutorialDone = value; }
    }

		public Game1()
		{
			graphics = new GraphicsDeviceManager(this);
			// This runs before the device is created, so the back buffer takes the desktop's
			// format and size.
			graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(graphics_PreparingDeviceSettings);
			Content.RootDirectory = "Content";
			// Registers this game with the MouseHandler singleton before any input is handled.
			MouseHandler.instance().TargetGame = this;
			// Ten slots; the start methods use indices 1 to 4.
			_stageLayer = new Stage[10];
		}

		/// <summary>
		/// Allows the game to perform any initialization it needs to before starting to run.
		/// This is where it can query for any required services and load any non-graphic
		/// related content.  Calling base.Initialize will enumerate through any components
		/// and initialize them as well.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Switches to full screen after base.Initialize. The back buffer already matches the
			// desktop resolution.
			graphics.ToggleFullScreen();
		}

		/// <summary>
		/// LoadContent will be called once per game and is the place to load
		/// all of your content.
		/// </summary>
		protected override void LoadContent()
		{
			// Create a new SpriteBatch, which can be used to draw textures.
			spriteBatch = new SpriteBatch(GraphicsDevice);
			// With LayerDepth 100 and layer 10, the cursor's depth is 10/100 + 100/1000 = 0.2.
			// That is above any stage object, for example 0.09 for slot 9 with depth 0.
			mouseCursor = new Object2D(Content.Load<Texture2D>("controlElements/carrotCursor"), Mouse.GetState().X, Mouse.GetState().Y);
			mouseCursor.LayerDepth = 100;
			// MouseHandler gets a tick each frame through frameTick.
			timedObjects.Add(MouseHandler.instance());

			// Builds the menu once at load time; the start methods build it again with other
			// flags.
			menu.initialize(this,true,true);
			lexiconmenu.initialize(this);
			
		}


		/// <summary>
		/// UnloadContent will be called once per game and is the place to unload
		/// all content.
		/// </summary>
		protected override void UnloadContent()
		{
		}

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Update(GameTime gameTime)
		{
			// For Mobile devices, this logic will close the Game when the Back button is pressed
			if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
			{
				// The gamepad Back button ends the game.
				this.Exit();
			}

			// The intro opens on the first Update rather than in LoadContent.
			if (start)
			{
				start = false;
				startIntro();
			}

			if(mouseCursor != null){
				// Shifts the sprite by half its scaled size. A 32-pixel-wide texture at scale 1 is
				// placed 16 pixels right of the pointer.
				mouseCursor.PosX=Mouse.GetState().X + (mouseCursor.FrontTexture.Width*mouseCursor.ScaleX)/2;
				mouseCursor.PosY=Mouse.GetState().Y + (mouseCursor.FrontTexture.Height*mouseCursor.ScaleY)/2;
			}


			MouseHandler.instance().checkForHover();
			// Drags are checked only when no click was reported in this frame, and the same holds
			// for the right button.
			if(!MouseHandler.instance().checkForLeftClicks()){
				MouseHandler.instance().checkForLeftDrags();

			}
			if(!MouseHandler.instance().checkForRightClicks()){
				MouseHandler.instance().checkForRightDrags();
			}


			// The volume is set again every frame, so changing SoundMuted anywhere takes effect on
			// the next Update.
			if(soundMuted){
				MediaPlayer.Volume = 0;
				}
			else{
				MediaPlayer.Volume = 1;
			}

			// Stages and timed objects are ticked after the mouse has been handled for this frame.
			frameTick();

			base.Update(gameTime);
		}

		/// <summary>
		/// This is called when the game should draw itself.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.Black);

			// FrontToBack draws higher depths later, so they appear on top. NonPremultiplied
			// blends textures with straight alpha.
			spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.NonPremultiplied);
			{
				//Draws with proper layering
				 for (int i = 0; i < _stageLayer.Length; i++){
					Stage stage = _stageLayer[i];
					if (stage != null){

					// This draw call passes no depth, so it uses depth 0 and the tiles sit beneath
					// every sprite, whatever the slot.
					if(stage.BackgroundTile!=null){
							drawTiledBackground(stage.BackgroundTile);
					}

					foreach (Object2D obj in stage.Drawable2Ds)
					{
						if(obj.Visible){
							// Only the object MouseHandler reports as hovered is drawn with
							// hovered set to true.
							if (MouseHandler.instance().HoveredObject != null)
							{
                              if(MouseHandler.instance().HoveredObject == obj)
							  {
									drawObject2D(obj, i, true);
								}
								else{
									drawObject2D(obj, i, false);
								}
							}
							else
							{
								drawObject2D(obj, i, false);
							}
						}
					}
					foreach (Text2D txt in stage.Texts2D)
					{
						// Texts use layer i+1 less half a layer, so they sort above objects of the
						// same stage and below those of the next.
						drawText(txt,i + 1);
					}
					}
				
				}}//foreach Stage stage: StageLayer

					// Objects that are independent of the current screen are drawn at layer 10.
					foreach(Object2D obj in drawable2Ds){
						if(obj.Visible){
							if (MouseHandler.instance().HoveredObject != null)
							{
								if(MouseHandler.instance().HoveredObject == obj)
								{
									drawObject2D(obj, 10, true);
								}
								else{
									drawObject2D(obj, 10, false);
								}
							}
							else
							{
								drawObject2D(obj, 10, false);
							}
						}
					}//foreach obj Object2D : independentObjects2Ds
					// The cursor is drawn last, at layer 10.
					if(mouseCursor!=null && _cursorVisible){
						drawObject2D(mouseCursor,10,false);
					}
					
			spriteBatch.End();

			base.Draw(gameTime);
		}
		/**
		 * Führt die Darstellungsoperationen eines einzelnen Objekts durch.
		 * */
		private void drawObject2D(Object2D obj, float layer, bool hovered){

					// The depth is layer/100 + LayerDepth/1000; for example, slot 2 with
					// LayerDepth 5 gives 0.02 + 0.005 = 0.025. A hovered object with Hoverbumps
					// set is drawn at 1.1 times its scale. Positions get 0.5 added and are cast to
					// int, which rounds positive coordinates to the nearest pixel.
					if (obj.Shadow)
					{
						if(hovered && obj.Hoverbumps)
						{
							// The shadow is a black copy shifted by 0.5 + log10 of the size and
							// drawn 0.00001 below the sprite. For a width of 100, log10 gives 2,
							// so PosX 50 puts the shadow at 52.
							spriteBatch.Draw(obj.FrontTexture, new Vector2((int)(obj.PosX + 0.5 + Math.Log10(obj.Width)), (int)(obj.PosY + 0.5f + Math.Log10(obj.Height))), obj.SourceRectangle, Color.Black, obj.Angle, new Vector2(obj.RotationCenterX, obj.RotationCenterY), new Vector2(obj.ScaleX*1.1f, obj.ScaleY*1.1f), obj.SpriteEffect, layer / 100 + obj.LayerDepth / 1000 - 0.00001f);
						}
						else
						{
							spriteBatch.Draw(obj.FrontTexture, new Vector2((int)(obj.PosX + 0.5 + Math.Log10(obj.Width)), (int)(obj.PosY + 0.5f + Math.Log10(obj.Height))), obj.SourceRectangle, Color.Black, obj.Angle, new Vector2(obj.RotationCenterX, obj.RotationCenterY), new Vector2(obj.ScaleX, obj.ScaleY), obj.SpriteEffect, layer / 100 + obj.LayerDepth / 1000 - 0.00001f);
						}
					}//if obj.Shadow
					// A flipped object with a BackTexture draws its back face and returns. Without
					// a BackTexture, it falls through and draws the front face.
					if (obj.FlippedHorizontally || obj.FlippedVertically)
					{
					//Ein zu drehendes Objekt enthält zwei Texturen, welche Vorder- und Rückseite darstellen.
						if(obj.BackTexture!=null)
						{
							if(hovered && obj.Hoverbumps)
							{
								spriteBatch.Draw(obj.BackTexture, new Vector2((int)(obj.PosX + 0.5f), (int)(obj.PosY + 0.5f)), obj.SourceRectangle, obj.Tone, obj.Angle, new Vector2(obj.RotationCenterX, obj.RotationCenterY), new Vector2(obj.ScaleX*1.1f, obj.ScaleY*1.1f), obj.SpriteEffect, layer / 100 + obj.LayerDepth / 1000);

							}
							else
							{
								spriteBatch.Draw(obj.BackTexture, new Vector2((int)(obj.PosX + 0.5f), (int)(obj.PosY + 0.5f)), obj.SourceRectangle, obj.Tone, obj.Angle, new Vector2(obj.RotationCenterX, obj.RotationCenterY), new Vector2(obj.ScaleX, obj.ScaleY), obj.SpriteEffect, layer / 100 + obj.LayerDepth / 1000);
							}
							return;
						}
					}
					if(hovered && obj.Hoverbumps)
					{
						spriteBatch.Draw(obj.FrontTexture, new Vector2((int)(obj.PosX + 0.5f), (int)(obj.PosY + 0.5f)), obj.SourceRectangle, obj.Tone, obj.Angle, new Vector2(obj.RotationCenterX, obj.RotationCenterY), new Vector2(obj.ScaleX*1.1f, obj.ScaleY*1.1f), obj.SpriteEffect, layer / 100 + obj.LayerDepth / 1000);
					}
					else
					{
						spriteBatch.Draw(obj.FrontTexture, new Vector2((int)(obj.PosX + 0.5f), (int)(obj.PosY + 0.5f)), obj.SourceRectangle, obj.Tone, obj.Angle, new Vector2(obj.RotationCenterX, obj.RotationCenterY), new Vector2(obj.ScaleX, obj.ScaleY), obj.SpriteEffect, layer / 100 + obj.LayerDepth / 1000);
					}
		}
		/// <summary>
		/// The font is looked up through Content.Load on every call; ContentManager returns the
		/// asset it has already loaded.
		/// </summary>
		private void drawText(Text2D text, int layer){
			//Draw Text
			if(text.Visible){
				// Depth is layer/100 plus LayerDepth/1000, less 0.005; layer 2 (stage 1) gives 0.015
				// to 0.016.
				spriteBatch.DrawString(this.Content.Load<SpriteFont>("fonts/"+text.FontName), text.Text, new Vector2(text.PosX,text.PosY), text.Tone, text.Angle, new Vector2(0, 0), new Vector2(text.ScaleX,text.ScaleY), text.SpriteEffect, layer / 100f + text.LayerDepth / 1000 - 0.005f);
				//Shadow
				if(text.Shadow == true){
					// The shadow is drawn 2 pixels right and down in dark grey, just below the
					// text's depth.
					spriteBatch.DrawString(this.Content.Load<SpriteFont>("fonts/"+text.FontName), text.Text, new Vector2(text.PosX+2,text.PosY+2), new Color(16,16,16), text.Angle, new Vector2(0, 0), new Vector2(text.ScaleX,text.ScaleY), text.SpriteEffect, layer / 100f + text.LayerDepth / 1000 - 0.005f - 0.00001f);
				}
			}
		}

		private void drawTiledBackground(Texture2D tile){
			// Integer division plus the inclusive loops add one extra tile to cover the remainder.
			// A 1920-pixel width with 256-pixel tiles gives run 7, so 8 tiles span 2048 pixels.
			int run=GraphicsDevice.DisplayMode.Width/tile.Width;
			int climb=GraphicsDevice.DisplayMode.Height/tile.Height;
			for (int i= 0; i <= run; i++) {
				for (int j=0; j<= climb; j++) {
					spriteBatch.Draw(tile,new Vector2(i*tile.Width,j*tile.Height),Color.White);
				}
			}
		}

		//
		//Hilfsmethoden
		//

		private void frameTick(){
			// Stages are ticked in slot order, then the timed objects.
			foreach (Stage stage in _stageLayer) {
				if (stage!=null) {
					stage.receiveTick();
				}
			}

			foreach (Timed obj in timedObjects) {
				if(obj!=null){
					obj.receiveTick();
				}
			}
		}

		//Start- und Switch-Methoden für die einzelnen Minispiele
	
		public void startMemory(int difficulty){
			// CurrentUser must be set before this runs, because its Game1 counter is read below.
			// The tutorial in slot 4 draws above the menu in slot 2.
			menu.initialize(this,false,true);
			for (int i = 0; i < _stageLayer.Length; i++) {
				_stageLayer[i] = null;
			}
			memory = new memory.Memory();
			memory.initialize(this,difficulty);
			_stageLayer[1] = memory;
			_stageLayer[2] = menu;

            if (CurrentUser.Game1 == 0 && !MemoryTutorialDone)
            {
            memory.MemoryTutorial tutorial = new memory.MemoryTutorial(memory, menu);
                
            _stageLayer[4] = tutorial;
            }
		}
    /// <summary>
    /// Unlike the other start methods, this one clears no slots. The lexicon overlay and the
    /// lexicon are placed over whatever is in the lower slots. rand.Next(1,81) yields 1 to 80
    /// inclusive.
    /// </summary>
    public void startLexicon()
      {
      lexiconmenu.initialize(this);
      lexicon = new lexicon.Lexicon();
      Random rand=new Random();
      lexicon.initialize(this,rand.Next(1,81));
      _stageLayer[2] = lexiconmenu;

      _stageLayer[3] = lexicon;
		}

		/// <summary>
		/// Clears every slot, so the intro is the only stage.
		/// </summary>
		public void startIntro(){
            for (int i = 0; i < _stageLayer.Length; i++)
            {
                _stageLayer[i] = null;
            }
            intro = new identification_screen.Intro();
			intro.initialize(this);
			_stageLayer[1] = intro;
		}

		/// <summary>
		/// Clears every slot and shows a new identification screen alone in slot 1.
		/// </summary>
		public void startID_Screen(){
            for (int i = 0; i < _stageLayer.Length; i++)
            {
                _stageLayer[i] = null;
            }
            id_screen = new ID_Screen();
			id_screen.initialize(this);
			_stageLayer[1] = id_screen;
		}

      /// <summary>
      /// Same pattern as startMemory, with the menu, minigame and tutorial slots used the same way.
      /// </summary>
      public void startWimmelbild(int difficulty)
      {
        menu.initialize(this, false, true);
        for (int i = 0; i < _stageLayer.Length; ++i)
        {
          _stageLayer[i] = null;
        }
        wimmelbild = new wimmelbild.Wimmelbild();
        wimmelbild.initialize(this, difficulty);
        _stageLayer[1] = wimmelbild;
        _stageLayer[2] = menu;

        // Uses the user's Game2 counter and the WimmelTutorialDone flag.
        if (CurrentUser.Game2 == 0 && !WimmelTutorialDone)
        {
            WimmelbildTutorial tutorial = new WimmelbildTutorial(wimmelbild, menu);

            _stageLayer[4] = tutorial;
        }
      }


      /// <summary>
      /// Same pattern, with the fridge game in slot 1.
      /// </summary>
      public void startFridge(int difficulty)
      {
        menu.initialize(this, false, true);
        for (int i = 0; i < _stageLayer.Length; i++)
        {
          _stageLayer[i] = null;
        }
        fridge = new fridgegame.Fridgegame();
        fridge.initialize(this, difficulty);
        _stageLayer[1] = fridge;
        _stageLayer[2] = menu;

        // Uses the user's Game3 counter and the FridgeTutorialDone flag.
        if (CurrentUser.Game3 == 0 && !FridgeTutorialDone)
        {
            fridgegame.FridgegameTutorial tutorial = new fridgegame.FridgegameTutorial(fridge, menu);

            _stageLayer[4] = tutorial;
        }

      }
      /// <summary>
      /// The menu gets the flags true and false, unlike the minigames. The tutorial test reads the
      /// same Game1 counter that startMemory uses, together with KitchenTutorialDone.
      /// </summary>
      public void startKitchen(bool restartMusic)
      {
        menu.initialize(this, true, false);
        for (int i = 0; i < _stageLayer.Length; i++)
        {
          _stageLayer[i] = null;
        }
        kitchen = new kitchen.Kitchen();
        kitchen.initialize(this, restartMusic);
        _stageLayer[1] = kitchen;
        _stageLayer[2] = menu;

        if (CurrentUser.Game1 == 0 && !KitchenTutorialDone)
        {
            KitchenTutorial tutorial = new KitchenTutorial(kitchen, menu);

            _stageLayer[4] = tutorial;
        }
      }
      private void graphics_PreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
      {
              			// Reads the current desktop mode of the default adapter.
              			DisplayMode displayMode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
              			// set the back buffer format, width and height to those the desktop currently has
              			e.GraphicsDeviceInformation.PresentationParameters.BackBufferFormat = displayMode.Format;
              			e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = displayMode.Width;
              			e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = displayMode.Height;
      }
    }
}
