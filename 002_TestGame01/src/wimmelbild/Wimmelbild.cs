/*
 * Builds one round of a hidden-object scene: initialize stacks the scenery layers, starts the
 * music, registers a pause animation and a WimmelbildUpdate animation, and adds three star buttons
 * whose look and clickability depend on the difficulty and the current user's Game2 value. It then
 * shuffles a private copy of all ingredients, keeps those with food tags, scatters them as
 * Frazzle2 objects and lists the first three search targets as text. The stage passes itself to
 * PauseGame, WimmelbildUpdate and each Frazzle2, and its many public properties expose the round's
 * counters, texts and lists to other objects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;
using System.Linq;


using TestGame01.objects;
using TestGame01.animations;
using TestGame01.lexicon;

namespace TestGame01.wimmelbild
{
    class Wimmelbild : Stage
    {
        /// <summary>
        /// Holt alle existierenden Zutaten aus AllIngredients
        /// und legt sie in der Liste _allIngredients ab
        /// </summary>
        private List<Ingredient> _allIngredients = new List<Ingredient>(IngredientCollection.Instance.AllIngredients);
        private int maxTime = 5400;
        private int _itemsToFind = 30;
        private int _difficulty;
        private TestGame01.objects.Text2D loseText = new TestGame01.objects.Text2D("Du hast verloren!",
            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 107, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300, Color.Red, "SegoePrint24");
        private TestGame01.objects.Text2D winText = new TestGame01.objects.Text2D("Du hast gewonnen!",
            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2, Color.Green, "SegoePrint24");
        private TestGame01.objects.Text2D foundItems = new TestGame01.objects.Text2D("",
            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 500, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 70, Color.Black, "SegoePrint16");
        private int endCounter = 150;
        private TestGame01.objects.Text2D timeDisplay = new TestGame01.objects.Text2D("",
            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 380, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 290, Color.Black, "SegoePrint24");
        private bool _stopcounting;
        private bool clapAlreadyPlayed;
        private int framecounter = 0;
        private bool _allFound = false;
        private LinkedList<Ingredient> _selectedIngredients = new LinkedList<Ingredient>();
        private HashSet<Frazzle2> _allFrazzles = new HashSet<Frazzle2>();
        private LinkedList<Ingredient> _suchliste = new LinkedList<Ingredient>();
        private TestGame01.objects.Text2D[] _anzeigeliste = new TestGame01.objects.Text2D[3];
        private Song _music;
        public int Difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }

        public bool Stopcounting
        {
            get { return _stopcounting; }
            set { _stopcounting = value; }
        }

        public int MaxTime
        {
            get { return maxTime; }
            set { maxTime = value; }
        }

        public bool ClapAlreadyPlayed
        {
            get { return clapAlreadyPlayed; }
            set { clapAlreadyPlayed = value; }
        }
        public int ItemsToFind
        {
            get { return _itemsToFind; }
            set { _itemsToFind = value; }
        }

        internal TestGame01.objects.Text2D LoseText
        {
            get { return loseText; }
            set { loseText = value; }
        }

        internal TestGame01.objects.Text2D WinText
        {
            get { return winText; }
            set { winText = value; }
        }

        internal TestGame01.objects.Text2D FoundItems
        {
            get { return foundItems; }
            set { foundItems = value; }
        }

        public int EndCounter
        {
            get { return endCounter; }
            set { endCounter = value; }
        }

        public int Framecounter
        {
            get { return framecounter; }
            set { framecounter = value; }
        }

        internal TestGame01.objects.Text2D TimeDisplay
        {
            get { return timeDisplay; }
            set { timeDisplay = value; }
        }

        public bool AllFound
        {
            get { return _allFound; }
            set { _allFound = value; }
        }
        public LinkedList<Ingredient> SelectedIngredients
        {
            get { return _selectedIngredients; }
            set { _selectedIngredients = value; }
        }

        public HashSet<Frazzle2> AllFrazzles
        {
            get { return _allFrazzles; }
            set { _allFrazzles = value; }
        }

        public LinkedList<Ingredient> Suchliste
        {
            get { return _suchliste; }
            set { _suchliste = value; }
        }

        public TestGame01.objects.Text2D[] Anzeigeliste
        {
            get { return _anzeigeliste; }
            set { _anzeigeliste = value; }
        }

        internal Song Music
        {
            get { return _music; }
            set { _music = value; }
        }

        public void initialize(Game1 parent, int difficulty)
        {
            _drawable2Ds = new List<Object2D>();
            _animations = new List<Animation2D>();
            _difficulty = difficulty;
            // The target count replaces the field default of 30; difficulty 2 gives 20 targets and
            // 40 scattered ingredients, difficulty 3 gives 30 and 60.
            _itemsToFind = _difficulty * 10;
            _parentGame = parent;
            // The background is centred on the display and sits at layer depth 0, below every
            // other layer set here.
            Object2D background = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/wimmelbild/Wimmelbild background"), _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2, _parentGame.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(background);
            background.LayerDepth = 0;
            // PauseGame gets the background and the stage itself and is active from the start.
            TestGame01.animations.PauseGame pauseGame = new TestGame01.animations.PauseGame(background, this);
            _animations.Add(pauseGame);
            pauseGame.Active = true;
            // The paper is centred vertically and shifted 418 pixels left of the screen centre
            // (512 - 94); at depth 0.9 it lies above the foreground at 0.8 and below the frame at
            // 1.
            Object2D paper = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/wimmelbild/paper"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - (512 - 94), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(paper);
            paper.LayerDepth = 0.9f;
            Object2D foreground = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/wimmelbild/Wimmelbild foreground"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 13, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 90);
            _drawable2Ds.Add(foreground);
            foreground.LayerDepth = 0.8f;
            Object2D frame = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/frame"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 1, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(frame);
            frame.LayerDepth = 1;
            // A second copy of the paper texture holds the time display, with a quarter-turn
            // rotation (π/2) applied below.
            Object2D timePaper = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/wimmelbild/paper"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 350, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 285, 150);
            timePaper.LayerDepth = 0.4f;
            timePaper.Angle = (float)Math.PI / 2f;
            _drawable2Ds.Add(timePaper);
            // The song is loaded and played as soon as the stage is initialised.
            _music = _parentGame.Content.Load<Song>("sounds/sbirri");
            MediaPlayer.Play(_music);
            // WimmelbildUpdate receives the stage and the foreground object and is active from the
            // start.
            TestGame01.animations.WimmelbildUpdate update = new TestGame01.animations.WimmelbildUpdate(this, foreground);
            _animations.Add(update);
            update.Active = true;
            // All three buttons share one row 270 pixels below the screen centre, spaced 60 pixels
            // apart around the horizontal centre.
            int buttonY = parent.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 300 - 30;
            // Difficulty 1 shows only the first star with the "star" texture and the other two
            // with "star_inv"; a difficulty outside 1 to 3 creates no buttons.
            if (_difficulty == 1)
            {
                TestGame01.objects.WimmelbildStartButton button1 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star"), ((parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) - 60), buttonY, _parentGame, 1);
                _drawable2Ds.Add(button1);
                TestGame01.objects.WimmelbildStartButton button2 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star_inv"), (parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2), buttonY, _parentGame, 2);
                _drawable2Ds.Add(button2);
                TestGame01.objects.WimmelbildStartButton button3 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star_inv"), ((parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) + 60), buttonY, _parentGame, 3);
                _drawable2Ds.Add(button3);
                button1.Shadow = true;
                button2.Shadow = true;
                button3.Shadow = true;
                // A Game2 value of 0 locks button 2 and a value below 2 locks button 3, so Game2 =
                // 1 leaves buttons 1 and 2 clickable.
                if (_parentGame.CurrentUser.Game2 < 1)
                {
                    button2.Clickable = false;
                    // A locked button is tinted black but keeps its original alpha.
                    button2.Tone = new Color(0, 0, 0, (int)button2.Tone.A);
                }
                if (_parentGame.CurrentUser.Game2 < 2)
                {
                    button3.Clickable = false;
                    button3.Tone = new Color(0, 0, 0, (int)button3.Tone.A);
                }
            }
            // Difficulty 2 shows the first two stars with "star"; button 2 stays clickable
            // whatever Game2 holds, and button 3 locks below Game2 = 2.
            if (_difficulty == 2)
            {
                TestGame01.objects.WimmelbildStartButton button1 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star"), ((parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) - 60), buttonY, _parentGame, 1);
                _drawable2Ds.Add(button1);
                TestGame01.objects.WimmelbildStartButton button2 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star"), (parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2), buttonY, _parentGame, 2);
                _drawable2Ds.Add(button2);
                TestGame01.objects.WimmelbildStartButton button3 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star_inv"), ((parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) + 60), buttonY, _parentGame, 3);
                _drawable2Ds.Add(button3);
                button1.Shadow = true;
                button2.Shadow = true;
                button3.Shadow = true;
                if (_parentGame.CurrentUser.Game2 < 2)
                {
                    button3.Clickable = false;
                    button3.Tone = new Color(0, 0, 0, (int)button3.Tone.A);
                }
            }
            // Difficulty 3 shows all three stars with "star" and locks none of them.
            if (_difficulty == 3)
            {
                TestGame01.objects.WimmelbildStartButton button1 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star"), ((parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) - 60), buttonY, _parentGame, 1);
                _drawable2Ds.Add(button1);
                TestGame01.objects.WimmelbildStartButton button2 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star"), (parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2), buttonY, _parentGame, 2);
                _drawable2Ds.Add(button2);
                TestGame01.objects.WimmelbildStartButton button3 = new TestGame01.objects.WimmelbildStartButton(parent.Content.Load<Texture2D>("decoration/star"), ((parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2) + 60), buttonY, _parentGame, 3);
                _drawable2Ds.Add(button3);
                button1.Shadow = true;
                button2.Shadow = true;
                button3.Shadow = true;
            }
            Random rand = new Random();
            // The list is mixed by 100 random reversals of sub-ranges. Because it is a copy of the
            // collection, only this stage's order changes.
            for (int shuffle = 0; shuffle < 100; shuffle++)
            {
                int index1 = rand.Next(_allIngredients.Count);
                // index2 is drawn below Count - index1 - 1, so the reversed range never runs past
                // the end. With 50 ingredients and index1 = 40, index2 lies in 0..8 and Reverse
                // touches at most elements 40 to 47. If index1 is the last index, Next(0) returns
                // 0 and nothing is reversed.
                int index2 = rand.Next(_allIngredients.Count - index1 - 1);
                _allIngredients.Reverse(index1, index2);
            }
            // The loop walks the shuffled list and keeps only fruit, vegetable, meat, fish or
            // cheese ingredients ("Obst", "Gemüse", "Fleisch", "Fisch", "Käse").
            for (int index = 0; index < _allIngredients.Count; index++)
            {
                Ingredient ingredient = _allIngredients[index];
                if (ingredient.Tags.Contains("Obst") || ingredient.Tags.Contains("Gemüse") || ingredient.Tags.Contains("Fleisch") || ingredient.Tags.Contains("Fisch") || ingredient.Tags.Contains("Käse"))
                {
                    // AddFirst stores the picks in reverse of the order they were found.
                    _selectedIngredients.AddFirst(ingredient);
                }
                // The loop stops as soon as twice the target count has been gathered. If fewer
                // matching ingredients exist, the list stays shorter and the next loop's ElementAt
                // throws.
                if (_selectedIngredients.Count == _itemsToFind * 2)
                {
                    break;
                }
            }
            // Every selected ingredient becomes one Frazzle2. The first half are distractors, and
            // those at index _itemsToFind and above are also the ones to find.
            for (int index = 0; index < _itemsToFind * 2; index++)
            {
                // x lies from W/2 - 205 to W/2 + 364 and y from H/2 - 155 to H/2 + 4; on a
                // 1920×1080 display that is x 755..1324 and y 385..544.
                Frazzle2 frazzle = new Frazzle2(this, _selectedIngredients.ElementAt(index), 1.5f,
                    GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 80 + rand.Next(570) - 285,
                    GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 75 + rand.Next(160) - 80);
                _allFrazzles.Add(frazzle);
                _drawable2Ds.Add(frazzle);
                // Each object's depth rises by 0.000001 per index, plus random jitter in
                // [-0.000005, 0.000005). Because the jitter is larger than the step, neighbouring
                // objects can still swap drawing order.
                frazzle.LayerDepth += index * 0.000001f;
                frazzle.LayerDepth += (float)rand.NextDouble() * 0.00001f - 0.000005f;
                // AddFirst again reverses the order, so the last selected ingredient heads the
                // search list.
                if (index >= _itemsToFind)
                {
                    _suchliste.AddFirst(_selectedIngredients.ElementAt(index));
                }
            }
            // Only the first three search targets are shown. This needs at least three entries in
            // _suchliste, which every difficulty of 1 or more provides.
            for (int anzeigeIndex = 0; anzeigeIndex < 3; ++anzeigeIndex)
            {
                // The three names are placed 50 pixels apart, starting 125 pixels above the screen
                // centre, at depth 0.95 above the paper.
                _anzeigeliste[anzeigeIndex] = new TestGame01.objects.Text2D(_suchliste.ElementAt(anzeigeIndex).Name,
                    GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 500, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 125 + anzeigeIndex * 50, Color.Black, "SegoePrint16");
                _anzeigeliste[anzeigeIndex].LayerDepth = 0.95f;
                _texts2D.Add(_anzeigeliste[anzeigeIndex]);
            }
            // The time and found-items texts go into _texts2D at the same depth as the search
            // names.
            timeDisplay.LayerDepth = 0.95f;
            _texts2D.Add(timeDisplay);
            foundItems.LayerDepth = 0.95f;
            _texts2D.Add(foundItems);
            // The win and lose texts only receive a depth and, for loseText, a shadow here; this
            // method does not add them to _texts2D.
            winText.LayerDepth = 0.97f;
            loseText.LayerDepth = 0.97f;
            loseText.Shadow = true;
        }

        /// <summary>
        /// Only defers to Stage; this class adds no tick logic of its own.
        /// </summary>
        public override void receiveTick()
        {
            base.receiveTick();
        }
    }
}
