/*
 * Builds the kitchen hub scene. initialize refills the drawable and animation lists with scenery,
 * pause and escape handling, and three minigame start buttons. The current user's Game1–Game3
 * progress sets each button's difficulty and clickability, the number of stars, the hat height,
 * the basket texture and whether the fridge is chained. When all three values reach 3, a Credits
 * stage goes on stage layer 5.
 */
using System.Collections.Generic;
using TestGame01.objects;
using Microsoft.Xna.Framework.Input;
using TestGame01.animations;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace TestGame01.kitchen
{
    class Kitchen : Stage
    {
        private Song _music;

        /// <summary>
        /// When restartMusic is false, the MediaPlayer is left as it is. When it is true, the
        /// kitchen song starts from the beginning.
        /// </summary>
        public void initialize(Game1 parent, bool restartMusic)
        {
            // create lists
            _drawable2Ds = new List<Object2D>();
            _animations = new List<Animation2D>();

            // load textures, set parameters
            _parentGame = parent;

            // Every position is a pixel offset from the centre of the current display mode, so the
            // layout stays centred on any resolution.
            Object2D background = new Object2D(_parentGame.
                Content.Load<Texture2D>("decoration/main menu/background large"),
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 + 100,
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(background);
            // The depths used here run from background 0, shelf 0.01 and table 0.02 through hat
            // 0.42–0.43, chains 0.9 and stars 0.98 up to the frame at 1.
            background.LayerDepth = 0f;

            Object2D shelf = new Object2D(_parentGame.
                Content.Load<Texture2D>("decoration/main menu/shelves"),
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 290,
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 - 190);
            _drawable2Ds.Add(shelf);
            shelf.LayerDepth = 0.01f;

            Object2D table = new Object2D(_parentGame.
                Content.Load<Texture2D>("decoration/main menu/table"),
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 70,
                _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 134);
            _drawable2Ds.Add(table);
            table.LayerDepth = 0.02f;

            //Create parent sprite first:
            Object2D parentSprite = new Object2D(_parentGame.Content.
                Load<Texture2D>("decoration/invisible"), 0, 0);
            _drawable2Ds.Add(parentSprite);
            PauseGame pause = new PauseGame(parentSprite, this);
            _animations.Add(pause);
            pause.Active = true;

            // Difficulty is progress + 1 capped at 3. Game1 at 0 gives 1, at 1 gives 2, and at 2
            // or 3 gives 3. The wimmelbild and fridge buttons below use the same rule with Game2
            // and Game3.
            int activeMemoryDifficulty = 3;
            if (_parentGame.CurrentUser.Game1 < 2)
            {
                activeMemoryDifficulty = _parentGame.CurrentUser.Game1 + 1;
            }

            MemoryStartButton memoryStart = new MemoryStartButton(_parentGame.
                Content.Load<Texture2D>("decoration/main menu/fruits"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 200,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 15,
                _parentGame, activeMemoryDifficulty);
            _drawable2Ds.Add(memoryStart);
            memoryStart.Clickable = true;
            //load the background music
            _music = _parentGame.Content.Load<Song>("sounds/moonlight");
            if (restartMusic)
                MediaPlayer.Play(_music);

            int activeWimmelDifficulty = 3;
            if (_parentGame.CurrentUser.Game2 < 2)
            {
                activeWimmelDifficulty = _parentGame.CurrentUser.Game2 + 1;
            }

            Texture2D basket;
            int posyWimmelBasket = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 30;
            // With Game1 at 0, the empty basket is drawn 35 px lower (+5 instead of −30), and the
            // button is made unclickable below. Wimmelbild stays locked until memory progress is
            // above zero.
            if (_parentGame.CurrentUser.Game1 == 0)
            {
                basket = _parentGame.Content.Load<Texture2D>("decoration/main menu/basket empty");
                posyWimmelBasket = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 5;
            }
            else
            {
                basket = _parentGame.Content.Load<Texture2D>("decoration/main menu/basket");
            }
            WimmelbildStartButton wimmelStart = new WimmelbildStartButton(basket,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 53,
                posyWimmelBasket,
                _parentGame, activeWimmelDifficulty);
            _drawable2Ds.Add(wimmelStart);
            if (_parentGame.CurrentUser.Game1 == 0)
            {
                wimmelStart.Clickable = false;
            }
            else
            {
                wimmelStart.Clickable = true;
            }


            int activeFridgeDifficulty = 3;
            if (_parentGame.CurrentUser.Game3 < 2)
            {
                activeFridgeDifficulty = _parentGame.CurrentUser.Game3 + 1;
            }
            FridgeStartButton fridgeStart = new FridgeStartButton(_parentGame.
                Content.Load<Texture2D>("decoration/fridge/fridge_komplett"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 387,
                 GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 12,
                _parentGame, activeFridgeDifficulty);
            _drawable2Ds.Add(fridgeStart);
            // This setting is replaced further down, where Game2 decides the fridge's
            // clickability.
            fridgeStart.Clickable = true;

            // Each game whose progress equals 3 earns one star. For example, two finished games
            // make item and item2 visible, filling from the lowest star (+110) upward.
            int achievements = 0;
            if (_parentGame.CurrentUser.Game1 == 3)
            {
                achievements++;
            }
            if (_parentGame.CurrentUser.Game2 == 3)
            {
                achievements++;
            }
            if (_parentGame.CurrentUser.Game3 == 3)
            {
                achievements++;
            }

            Object2D item = new Object2D(parent.Content
                .Load<Texture2D>("decoration/star"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width
                     / 2 - 438,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height
                     / 2 + 110);
            item.LayerDepth = 0.98f;
            item.Visible = false;
            _drawable2Ds.Add(item);

            Object2D item2 = new Object2D(parent.Content
                .Load<Texture2D>("decoration/star"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width
                     / 2 - 438,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height
                     / 2 + 20);
            item2.LayerDepth = 0.98f;
            item2.Visible = false;
            _drawable2Ds.Add(item2);

            Object2D item3 = new Object2D(parent.Content
                .Load<Texture2D>("decoration/star"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width
                     / 2 - 438,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height
                     / 2 - 70);
            item3.LayerDepth = 0.98f;
            item3.Visible = false;
            _drawable2Ds.Add(item3);

            if (achievements > 0)
            {
                item.Visible = true;
            }
            if (achievements > 1)
            {
                item2.Visible = true;
            }
            if (achievements > 2)
            {
                item3.Visible = true;
            }

            Object2D chains = new Object2D(_parentGame.
                Content.Load<Texture2D>("decoration/main menu/chains"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 387,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 120);
            chains.LayerDepth = 0.9f;

            //only show the chains if the fridge game is locked
            if (_parentGame.CurrentUser.Game2 == 0)
            {
                _drawable2Ds.Add(chains);
                fridgeStart.Clickable = false;
            }
            else
            {
                _drawable2Ds.Remove(chains);
                fridgeStart.Clickable = true;
            }

            // The user's name goes into _texts2D, which this method appends to without recreating
            // it.
            Text2D userText = new Text2D(_parentGame.CurrentUser.Name,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 107,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300);
            _texts2D.Add(userText);

            // numberOfGoodies sums all progress plus one, giving 1 to 10 when each value lies
            // between 0 and 3. For example, progress 1, 0, 0 gives 2.
            int numberOfGoodies = _parentGame.CurrentUser.Game1 + _parentGame.CurrentUser.Game2 + _parentGame.CurrentUser.Game3 + 1;

            Object2D cap = new Object2D(parent.Content.Load<Texture2D>("decoration/main menu/hat schaft"),
                 GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width
                     / 2 - 440,
                      GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height
                      / 2 + 304);
            // The cap shows a 97 × 32 strip that begins 30 px above the bottom of its source
            // rectangle.
            cap.SourceRectangle = new Rectangle(0, cap.SourceRectangle.Height - 30, 97, 32);
            _drawable2Ds.Add(cap);
            cap.LayerDepth = 0.43f;

            // The plait samples a strip 20·n px high ending 30 px above texture row 277, stretched
            // to 30·n px and placed 30·n px higher for each goodie. For n = 2 it samples rows
            // 207–246, is drawn 60 px tall, and sits at centre + 320.
            Object2D plait = new Object2D(parent.Content.Load<Texture2D>("decoration/main menu/hat schaft"),
                 GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width/2 - 440,
                 GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 380 - 30 * numberOfGoodies);
            plait.SourceRectangle = new Rectangle(0, 277 - numberOfGoodies * 20 - 30, 97, numberOfGoodies * 20);
            plait.Height = numberOfGoodies * 30;
            _drawable2Ds.Add(plait);
            plait.LayerDepth = 0.42f;

            Object2D cap2 = new Object2D(parent.Content.Load<Texture2D>("decoration/main menu/hat kuppe"),
                 GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 440,
                 GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 190 - 30 * numberOfGoodies);
            // The dome starts at centre + 190 − 30·n and is then raised by half its own height, so
            // it climbs 30 px per goodie together with the plait.
            cap2.PosY -= cap2.Height / 2f;
            _drawable2Ds.Add(cap2);
            cap2.LayerDepth = 0.43f;

            Object2D frame = new Object2D(parent.Content.Load<Texture2D>
                ("decoration/frame"), GraphicsAdapter.DefaultAdapter
                .CurrentDisplayMode.Width / 2 - 1, GraphicsAdapter.DefaultAdapter
                .CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(frame);
            frame.LayerDepth = 1;

            EscapeGame escape = new EscapeGame(frame, _parentGame, 0);
            escape.Active = true;
            _animations.Add(escape);

            // Credits appear only when all three progress values equal 3. It is placed directly
            // into stage layer 5.
            if (_parentGame.CurrentUser.Game1 == 3 && _parentGame.CurrentUser.Game2 == 3 && _parentGame.CurrentUser.Game3 == 3)
            {
                Credits credits = new Credits(this);
                _parentGame.StageLayer[5] = credits;
            }
        }
    }
}
