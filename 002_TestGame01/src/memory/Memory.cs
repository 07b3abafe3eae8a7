/*
 * Runs a memory card game stage. initialize builds everything: a grid of (difficulty + 1) rows by
 * (difficulty + 2) columns, filled with pairs of cards, each pair being one picture card and one
 * associate card with IsPicture false that point at each other through Associate. It also builds
 * star buttons for choosing difficulty, a moves counter, music, and an invisible object that
 * carries always-active PauseGame and MemoryWinCheck animations. Cards report themselves through
 * cardBeingTurned, and turnComplete resolves the move through successfulMove or unsuccessfulMove
 * once both flips have finished. turnedCards holds the current move, and card Clickable flags act
 * as the input lock while a move is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TestGame01.objects;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using TestGame01.animations;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace TestGame01.memory
{
    class Memory : Stage
    {
        // Attributes
        private int _difficulty;
        private bool _tutorialDone;
        /// <summary>
        /// Indexed [row, column]; the grid sizes are 2 by 3 at difficulty 1, 3 by 4 at difficulty 2
        /// and 4 by 5 at difficulty 3.
        /// </summary>
        protected MemoryCard[,] allCards;
        /// <summary>
        /// Slot 0 is the first card turned in the current move and slot 1 the second; both are set
        /// back to null once the move is resolved.
        /// </summary>
        protected MemoryCard[] turnedCards = new MemoryCard[2];
        /// <summary>
        /// Counts single card turns, not pairs; the text shows half of it.
        /// </summary>
        int moves = 0;
        /// <summary>
        /// Placed 400 px left of and 290 px above the screen centre.
        /// </summary>
        TestGame01.objects.Text2D movesText = new Text2D("Züge: 0", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 400, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 290);

        internal int Difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }

        public bool TutorialDone
        {
            get { return _tutorialDone; }
            set { _tutorialDone = value; }
        }

        public MemoryCard[,] AllCards
        {
            get { return allCards; }
        }

        private Song _music;
        internal Song Music
        {
            get { return _music; }
            set { _music = value; }
        }

        // Initialize
        public void initialize(Game1 parent, int difficulty)
        {
            // New lists replace any from an earlier call, so a second initialize drops the old
            // drawables and animations.
            _drawable2Ds = new List<TestGame01.objects.Object2D>();
            _animations = new List<TestGame01.animations.Animation2D>();

            _difficulty = difficulty;

            // Invisible object for tick receiving
            TestGame01.objects.Object2D invisibleObject = new TestGame01.objects.Object2D(parent.Content.Load<Texture2D>("decoration/invisible"), 0, 0);
            this._drawable2Ds.Add(invisibleObject);

            // Pause game, if necessary
            TestGame01.animations.PauseGame pauseAnimation = new PauseGame(invisibleObject, this);
            this._animations.Add(pauseAnimation);
            pauseAnimation.Active = true;

            // Music
            _music = parent.Content.Load<Song>("sounds/cures");
            MediaPlayer.Play(_music);

            TestGame01.animations.MemoryWinCheck winCheck = new MemoryWinCheck(invisibleObject, this);
            this._animations.Add(winCheck);
            winCheck.Active = true;

            // Difficulty
            int w, h;
            // (d + 1)(d + 2) is a product of two consecutive integers, so w * h is always even and
            // w * h / 2 pairs fill the grid exactly: at difficulty 1 that is 6 cards and 3 pairs.
            w = difficulty + 1;
            h = difficulty + 2;

            // Initialize attributes and variables
            turnedCards[0] = null;
            turnedCards[1] = null;
            // Must be set before the star and card code below, which read the game through
            // base._parentGame and ParentGame.
            base._parentGame = parent;
            pauseAnimation.Active = true;
            allCards = new MemoryCard[w, h];
            _backgroundTile = parent.Content.Load<Texture2D>("backgroundTiles/tablecloth01");
            movesText.LayerDepth = .95f;
            this._texts2D.Add(movesText);

            Object2D paper = new Object2D(base._parentGame.Content.Load<Texture2D>("decoration/wimmelbild/paper"), (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 350), (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 285), 150);
            paper.LayerDepth = .4f;
            // A 90 degree turn, given in radians as PI / 2.
            paper.Angle = (float)(90 * Math.PI / 180);
            _drawable2Ds.Add(paper);

            // Show stars for activated difficulty levels
            int starY = parent.GraphicsDevice.Adapter.CurrentDisplayMode.Height / 2 + 300 - 30;
            if (_difficulty == 1)
            {
                MemoryStartButton mSBstar1 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 60, starY, base._parentGame, 1);
                this._drawable2Ds.Add(mSBstar1);
                MemoryStartButton mSBstar2 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star_inv"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2, starY, base._parentGame, 2);
                this._drawable2Ds.Add(mSBstar2);
                MemoryStartButton mSBstar3 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star_inv"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 + 60, starY, base._parentGame, 3);
                this._drawable2Ds.Add(mSBstar3);
                mSBstar1.Shadow = true;
                mSBstar2.Shadow = true;
                mSBstar3.Shadow = true;
                // A level is locked with a fully transparent tone and no clicks: level 2 needs
                // CurrentUser.Game1 of at least 1 and level 3 needs at least 2. Difficulties other
                // than 1, 2 or 3 get no stars.
                if (base._parentGame.CurrentUser.Game1 < 1)
                {
                    mSBstar2.Clickable = false;
                    mSBstar2.Tone = new Color(0, 0, 0, 0);
                }
                if (base._parentGame.CurrentUser.Game1 < 2)
                {
                    mSBstar3.Clickable = false;
                    mSBstar3.Tone = new Color(0, 0, 0, 0);
                }
            }
            if (_difficulty == 2)
            {
                MemoryStartButton mSBstar1 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 60, starY, base._parentGame, 1);
                this._drawable2Ds.Add(mSBstar1);
                MemoryStartButton mSBstar2 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2, starY, base._parentGame, 2);
                this._drawable2Ds.Add(mSBstar2);
                MemoryStartButton mSBstar3 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star_inv"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 + 60, starY, base._parentGame, 3);
                this._drawable2Ds.Add(mSBstar3);
                mSBstar1.Shadow = true;
                mSBstar2.Shadow = true;
                mSBstar3.Shadow = true;
                if (base._parentGame.CurrentUser.Game1 < 2)
                {
                    mSBstar3.Clickable = false;
                    mSBstar3.Tone = new Color(0, 0, 0, 0);
                }
            }
            if (_difficulty == 3)
            {
                MemoryStartButton mSBstar1 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 - 60, starY, base._parentGame, 1);
                this._drawable2Ds.Add(mSBstar1);
                MemoryStartButton mSBstar2 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2, starY, base._parentGame, 2);
                this._drawable2Ds.Add(mSBstar2);
                MemoryStartButton mSBstar3 = new MemoryStartButton(parent.Content.Load<Texture2D>("decoration/star"), parent.GraphicsDevice.Adapter.CurrentDisplayMode.Width / 2 + 60, starY, base._parentGame, 3);
                this._drawable2Ds.Add(mSBstar3);
                mSBstar1.Shadow = true;
                mSBstar2.Shadow = true;
                mSBstar3.Shadow = true;
            }

            // Randomize cards
            Random gen = new Random();
            int[] pickedIngredientIndexes = new int[w * h];
            MemoryCard[] pickList = new MemoryCard[w * h];
            int pickIndex = 0;
            int ingrCount = lexicon.IngredientCollection.Instance.AllIngredients.Count;
            int pickedIngrCount = 0;
            // Needs at least w * h / 2 distinct ingredients tagged "Gemüse" or "Obst", because the
            // loop only ends once that many are picked. pickIndex and pickedIngrCount always rise
            // together.
            while (pickedIngrCount < w * h / 2)
            {
                int randomIndex = gen.Next(ingrCount);
                // Only the pickIndex entries filled so far count as picked.
                if (pickedIngredientIndexes.Take(pickIndex).Contains(randomIndex)
                    || !(lexicon.IngredientCollection.Instance.AllIngredients[randomIndex].Tags.Contains("Gemüse") ||
                        lexicon.IngredientCollection.Instance.AllIngredients[randomIndex].Tags.Contains("Obst")))
                    continue;
                pickedIngredientIndexes[pickIndex] = randomIndex;
                pickIndex++;
                pickList[pickedIngrCount] = new MemoryCard(ParentGame.Content.Load<Texture2D>(lexicon.IngredientCollection.Instance.AllIngredients[randomIndex].MemoryTexture), this, lexicon.IngredientCollection.Instance.AllIngredients[randomIndex]);
                this._drawable2Ds.Add(pickList[pickedIngrCount]);
                // The partner of picture card k is stored at k + w * h / 2. At difficulty 1 that
                // pairs indexes 0 with 3, 1 with 4 and 2 with 5, until the shuffle below mixes
                // them.
                pickList[pickedIngrCount + (w * h / 2)] = new MemoryCard(ParentGame.Content.Load<Texture2D>(lexicon.IngredientCollection.Instance.AllIngredients[randomIndex].MemoryTexture), this, lexicon.IngredientCollection.Instance.AllIngredients[randomIndex]);
                pickList[pickedIngrCount + (w * h / 2)].IsPicture = false;
                this._drawable2Ds.Add(pickList[pickedIngrCount + (w * h / 2)]);
                pickList[pickedIngrCount].Associate = pickList[pickedIngrCount + (w * h / 2)];
                pickList[pickedIngrCount + (w * h / 2)].Associate = pickList[pickedIngrCount];
                pickedIngrCount++;
            }
            // Randomize the card positions
            for (int counter = 0; counter < (_difficulty + 2) * 100; counter++)
            {
                int randomIndex = gen.Next(pickList.Count());
                int randomIndex2 = gen.Next(pickList.Count());
                MemoryCard temp = pickList[randomIndex];
                pickList[randomIndex] = pickList[randomIndex2];
                pickList[randomIndex2] = temp;
            }
            // Adapt the card position to 1024 width and 600 height and put card positions into allCards
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    // The grid is filled row by row: card (i, j) comes from pickList[i * h + j].
                    allCards[i, j] = pickList[i * h + j];
                    // The X sum is: the left edge of the centred 1024 px area, the pivot offset, j
                    // whole card widths, j + 1 gaps of 1024 / (h + 1.5) / h px each, and a margin
                    // of half the width left over by h + 2 cards. For h = 3 the gap is 1024 / 4.5
                    // / 3, about 75.9 px.
                    allCards[i, j].PosX = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width - 1024) / 2 + allCards[i, j].RotationCenterX * allCards[i, j].ScaleX + j * allCards[i, j].Width + (j + 1) * (1024f / (allCards.GetLength(1) + 1.5f) / allCards.GetLength(1)) + (1024 - (allCards.GetLength(1) + 2) * allCards[i, j].Width) / 2;
                    // The 600 px terms use integer division. For w = 2 the gap is 600 / 4 / 2 = 75
                    // and the top margin is 600 / 4 / 2 = 75; for w = 4 they are 25 and 50.
                    allCards[i, j].PosY = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height - 600) / 2 + allCards[i, j].RotationCenterY * allCards[i, j].ScaleY + i * allCards[i, j].Height + (i + .5f) * (600 / (allCards.GetLength(0) + 2) / allCards.GetLength(0)) + 600 / (allCards.GetLength(0) + 2) / 2;
                }
            }
        }

        /// <summary>
        /// The first card is stored and made unclickable so it cannot also become the second. The
        /// second card is stored and locks every card until the move is resolved. A call while both
        /// slots are full changes nothing.
        /// </summary>
        public void cardBeingTurned(MemoryCard card)
        {
            if (turnedCards[0] == null)
            {
                turnedCards[0] = card;
                card.Clickable = false;
                return;
            }
            if (turnedCards[1] == null)
            {
                turnedCards[1] = card;
                foreach (MemoryCard mc in allCards)
                {
                    mc.Clickable = false;
                }
            }
        }
        public void turnComplete()
        {
            // Waits until both turn animations have stopped, so the outcome shows only after the
            // second card is fully visible.
            if (turnedCards[0] != null && !turnedCards[0].LeftClickAnimation.Active && turnedCards[1] != null && !turnedCards[1].LeftClickAnimation.Active)
            {
                // A match is decided only by the Associate reference, so two picture cards never
                // match each other.
                if (turnedCards[0].Associate == turnedCards[1])
                {
                    successfulMove();
                }
                else
                {
                    unsuccessfulMove();
                }
            }
        }
        /// <summary>
        /// Returns (row, column) as floats by scanning the whole grid. A card not in the grid gives
        /// (0, 0), the same result as the top-left card.
        /// </summary>
        private Vector2 allCardsIndexOf(MemoryCard card)
        {
            Vector2 index = new Vector2();

            for (int r = 0; r < allCards.GetLength(0); r++)
            {
                for (int c = 0; c < allCards.GetLength(1); c++)
                {
                    if (allCards[r, c] == card)
                    {
                        index.X = r;
                        index.Y = c;
                    }
                }
            }
            return index;
        }

        private void successfulMove()
        {
            // Both cards are sent to the vertical middle of the 600 px area, (600 / 3) * 1.5 =
            // 300. The picture card goes to 368.64 px across (36 % of 1024) and the associate card
            // to 655.36 px (64 %), so the pair ends up side by side.
            foreach (MemoryCard mc in turnedCards)
            {
                mc.Clickable = false;
                if (mc.IsPicture)
                {
                    // Picture = first member animation
                    ((TestGame01.animations.MoveToPos2D)mc.SuccessAnimation.MemberAnimations[0]).TargetX = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width - 1024) / 2 + 368.64f;
                    ((TestGame01.animations.MoveToPos2D)mc.SuccessAnimation.MemberAnimations[0]).TargetY = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height - 600) / 2 + (600f / 3f) * (1 + 1f / 2);
                    // 2.1 against the associate card's 2 keeps the picture card's depth slightly
                    // higher.
                    mc.LayerDepth = 2.1f;
                }
                else
                {
                    // Associate = first member animation
                    ((TestGame01.animations.MoveToPos2D)mc.SuccessAnimation.MemberAnimations[0]).TargetX = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width - 1024) / 2 + 655.36f;
                    ((TestGame01.animations.MoveToPos2D)mc.SuccessAnimation.MemberAnimations[0]).TargetY = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height - 600) / 2 + (600f / 3f) * (1 + 1f / 2);

                    // Associate texture in angle = third and fourth member animation
                    mc.FrontTexture = _parentGame.Content.Load<Texture2D>(mc.Ingredient.AssociateTexture);
                    // New rotation members are created on each success and overwrite the old ones
                    // in slots 2 and 3.
                    mc.SuccessAnimation.MemberAnimations[2] = new ZAxisRotate2D(mc, 45, 40, 1f);
                    mc.SuccessAnimation.MemberAnimations[3] = new XAxisRotate2D(mc, 45, 40, .5f);
                    mc.LayerDepth = 2f;
                }
            }
            SoundEffect sound = base._parentGame.Content.Load<SoundEffect>("sounds/success");
            if (!base._parentGame.SoundMuted)
                sound.Play(.7f, -.3f, 0);            
            turnedCards[0].SuccessAnimation.Active = true;
            turnedCards[1].SuccessAnimation.Active = true;
            // Every card except the matched pair is made clickable again, ending the lock set by
            // cardBeingTurned.
            foreach (MemoryCard mc in allCards)
            {
                if (!turnedCards.Contains(mc))
                    mc.Clickable = true;
            }
            turnedCards[0].Clickable = false;
            turnedCards[1].Clickable = false;
            this.turnedCards[0].Found = true;
            this.turnedCards[1].Found = true;
            turnedCards[0] = null;
            turnedCards[1] = null;
        }

        /// <summary>
        /// Restarts the LeftClickAnimation on both cards, clears the move and makes every card in
        /// the grid clickable again, found or not.
        /// </summary>
        private void unsuccessfulMove()
        {
            turnedCards[0].LeftClickAnimation.Active = true;
            turnedCards[1].LeftClickAnimation.Active = true;
            turnedCards[0] = null;
            turnedCards[1] = null;
            foreach (MemoryCard mc in allCards)
            {
                mc.Clickable = true;
            }
        }
        public void increaseMovesAndUpdate()
        {
            moves++;
            // Shows one move per two calls: after 5 calls the text still reads 2, after 6 calls it
            // reads 3.
            if (moves % 2 == 0)
            {
                movesText.Text = "Züge: " + Convert.ToString(moves/2);
            }
        }

        // Receive Ticks
        public override void receiveTick()
        {
            // Adds no behaviour of its own beyond the base Stage tick.
            base.receiveTick();
        }
    }
}
