/*
 * Builds the login screen stage. It resets the stage's drawable and animation lists, starts the
 * background music and sets a new user named dummy as the game's current user. It then lays out
 * the buttons, the name field and the kitchen decoration at offsets from the middle of the current
 * display mode. A StringInput animation, tied to the add-user button, feeds typed text into the
 * name field, and an EscapeGame animation runs alongside it. Both are added active, so they work
 * as soon as initialize returns.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using TestGame01.objects;
using Microsoft.Xna.Framework.Media;

namespace TestGame01.identification_screen
{
    class ID_Screen : Stage
    {
        private Song _music;
        private Text2D nameInput = null;
        /// <summary>
        /// Read-only access to the same Text2D instance that StringInput writes into.
        /// </summary>
        internal Text2D NameInput
        {
            get { return nameInput; }
        }

        public void initialize(Game1 parent)
        {
            // Fresh lists are made on each call, so calling initialize again keeps no objects or
            // animations from an earlier run.
            _drawable2Ds = new List<Object2D>();
            _animations = new List<TestGame01.animations.Animation2D>();

            this._parentGame =parent;
            _music = _parentGame.Content.Load<Song>("sounds/moonlight");
            MediaPlayer.Play(_music);


            // Whatever user was current before is replaced with a placeholder named dummy each
            // time this screen is set up.
            User newOne = new User("dummy");
            _parentGame.CurrentUser = newOne;
           
                       
            // create objects and animations
            EndButton endGame = new EndButton(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/menu/exit"),
                                                      _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2-512,
                                              _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2-300, _parentGame);
            // Example: on a 1920 × 1080 display mode, the exit button is placed at 448, 240 and
            // the sound button at 447, 842.
            endGame.RotationCenterX = 0.0f;
            endGame.RotationCenterY = 0.0f;
            endGame.LayerDepth = 0.999f;
            endGame.Clickable = true;

            SoundButton sound = new SoundButton(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/menu/sound"),
                                                    _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 -513,
                                            _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 +302, _parentGame);
            sound.RotationCenterX = 0.0f;
            sound.RotationCenterY = 85.0f;
            sound.LayerDepth = 0.999f;
            sound.Clickable = true;
            _drawable2Ds.Add(sound);

            _drawable2Ds.Add(endGame);

            // The add-user button is handed this stage. It also serves as the object the
            // StringInput animation below is attached to.
            StartButtonNewUser start = new StartButtonNewUser(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/startup/add user"), 
            Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width/2 +300,
                                                        Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height/2+200, this);
            start.LayerDepth = 0.99f;
            start.Clickable = true;
            _drawable2Ds.Add(start);

            Object2D login = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/startup/login"),
            Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2,
            Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
            login.LayerDepth = 0.95f;
            _drawable2Ds.Add(login);

            // Prompt text shown before typing. Its depth of 0.98 sits between the login panel at
            // 0.95 and the button at 0.99.
            nameInput = new Text2D("Name eingeben", Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 190,
            Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 170);
            nameInput.LayerDepth = 0.98f;
            _texts2D.Add(nameInput);


            // Decoration depths rise from the wall at 0 through the table at 0.01 and the shelves
            // at 0.02. The fruits and fridge keep whatever depth Object2D gives them.
            Object2D wall = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/main menu/background large"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width/2+100, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height/2);
            _drawable2Ds.Add(wall);
            wall.LayerDepth = 0f;

            Object2D table = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/main menu/table"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width/2-70, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height/2+134);
            _drawable2Ds.Add(table);
            table.LayerDepth = 0.01f;

            Object2D shelves = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/main menu/shelves"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width/2-290, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height/2-190);
            _drawable2Ds.Add(shelves);
            shelves.LayerDepth = 0.02f;

            Object2D fruits = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/main menu/fruits"), Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2-200, Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 15);
            _drawable2Ds.Add(fruits);

            Object2D fridge = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/fridge/fridge_komplett"), Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2+387, Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 -12);
            _drawable2Ds.Add(fridge);

            Object2D lexicon = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/menu/lexikon"), 0,0);
            // Width is set first and ScaleY then copies the resulting ScaleX, keeping the icon's
            // proportions. The position is worked out afterwards because it uses that Width and
            // Height: on a 1920-wide mode, PosX = 960 + 512 − 85 = 1387.
            lexicon.Width = 170;
            lexicon.ScaleY = lexicon.ScaleX;
            lexicon.PosX = _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width/2 + 512 -lexicon.Width / 2;
            lexicon.PosY = _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 -301 + lexicon.Height / 2;

            lexicon.LayerDepth = 0.94f;
            _drawable2Ds.Add(lexicon);

            // The frame has the highest depth on this screen, 0.9999, just above the exit and
            // sound buttons at 0.999.
            Object2D frame = new Object2D(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("decoration/frame"), Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width/2-1, Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height/2);
            _drawable2Ds.Add(frame);
            frame.LayerDepth = 0.9999f;


            // StringInput gets the add-user button as its animated object and nameInput as the
            // text it edits.
            TestGame01.animations.StringInput stringAni = new TestGame01.animations.StringInput(start, nameInput);
            stringAni.MaxLength = 12;
            stringAni.Active = true;
            _animations.Add(stringAni);


            // EscapeGame is attached to the wall object, with offset 0 like the other animations
            // here.
            TestGame01.animations.EscapeGame exitAni = new TestGame01.animations.EscapeGame(wall, parent, 0);
            exitAni.Active = true;
            _animations.Add(exitAni);

        }

    }
}
