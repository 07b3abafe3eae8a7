/*
 * Drives the fridge minigame through its level start, real pointer drags, its end and its
 * tutorial. Each test runs its body in a child process through Harness.InChild. The drag test
 * moves the real pointer with xdotool while the game loop runs, and the other tests run frames and
 * call click handlers directly. Grab and DropAt share the static From, so each DropAt must follow
 * the Grab whose press point it moves from.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using TestGame01;
using TestGame01.animations;
using TestGame01.fridgegame;
using TestGame01.kitchen;
using TestGame01.objects;
using Xunit;

namespace HauteCuisineTests
{
    public class FridgeTests
    {
        /// <summary>
        /// Starts the fridge at the given level and runs one frame, after which the fridge stage
        /// must be on layer 1. IsType fails the test otherwise and returns the stage typed.
        /// </summary>
        static Fridgegame Start(Game1 game, int level)
        {
            game.startFridge(level);
            game.RunOneFrame();
            return Assert.IsType<Fridgegame>(game.StageLayer[1]);
        }

        /// <summary>Where Grab took hold of the last item.</summary>
        static Point From;

        /// <summary>Waits until an item that the filter accepts hangs in reach, and grabs it.</summary>
        static ThreadedFrazzle Grab(Fridgegame fridge, Func<ThreadedFrazzle, bool> filter)
        {
            // Polls up to 600 times, 100 ms apart, which is about a minute. It looks for a
            // draggable item that the filter accepts and whose PosX lies strictly between centre
            // minus 350 and centre; on a 1920-wide display that is 610 to 960.
            int centre = GraphicsAdapterWidth() / 2;
            for (int i = 0; i < 600; i++)
            {
                var item = fridge.ThreadedFrazzles().FirstOrDefault(t => filter(t) && t.Frazzle.Scrap.Dragable
                    && t.Frazzle.Scrap.PosX > centre - 350 && t.Frazzle.Scrap.PosX < centre);
                if (item != null)
                {
                    // Keeps the press point, six pixels right of the item's position, as the start
                    // that DropAt measures its moves from.
                    From = new Point((int)item.Frazzle.Scrap.PosX + 6, (int)item.Frazzle.Scrap.PosY);
                    Harness.Xdo($"mousemove {From.X} {From.Y}");
                    Harness.Xdo("mousedown 1");
                    return item;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no item came");
        }

        /// <summary>
        /// Moves the held pointer there in steps and lets go. Under Xvfb the game sees a held
        /// button's motion only from relative moves.
        /// </summary>
        static void DropAt(Point target)
        {
            // Makes ten equal relative steps. Integer division truncates each step, so the pointer
            // can stop up to nine pixels short on each axis: a distance of 257 gives 25 per step
            // and stops 7 short.
            for (int step = 0; step < 10; step++)
                Harness.Xdo($"mousemove_relative -- {(target.X - From.X) / 10} {(target.Y - From.Y) / 10}");
            Thread.Sleep(300);
            Harness.Xdo("mouseup 1");
            Thread.Sleep(300);
        }

        static int GraphicsAdapterWidth()
        {
            return Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
        }

        [Fact]
        public void An_item_dragged_onto_its_compartment_is_placed_and_counted_elsewhere_it_swings_on()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 1);
            var fridge = Start(game, 1);
            ThreadedFrazzle placed = null, missed = null;
            // The script runs on its own thread while the game loop runs. done always returns
            // true, so the loop stops as soon as the script has finished.
            Harness.RunWithInput(game, () =>
            {
                placed = Grab(fridge, t => t.Frazzle.Ingredient.Tags.Contains("fach0"));
                DropAt(fridge.FridgeVeggieBox.surroundingRect().Center);
                missed = Grab(fridge, t => t != placed);
                // Drops the second item 450 left of centre at height 150, which is outside the
                // window that Grab takes items from.
                DropAt(new Point(GraphicsAdapterWidth() / 2 - 450, 150));
            }, () => true);

            // A placed item is hidden, no longer draggable and no longer moving on its thread. A
            // missed item keeps all three.
            Assert.False(placed.Frazzle.Scrap.Visible || placed.Frazzle.Scrap.Dragable || placed.ThreadMove.Active);
            Assert.True(missed.Frazzle.Scrap.Visible && missed.Frazzle.Scrap.Dragable && missed.ThreadMove.Active);
            Assert.Equal(1, fridge.FoundObjects);
            Assert.Equal("1 / 15", fridge.FoundObjectsText.Text);
            // With one of fifteen items found, the bar's ScaleX is expected at 200/15, about
            // 13.333, compared to three decimals.
            Assert.Equal(200f / 15, fridge.ProgressBar.ScaleX, 3);
        }

        [Theory]
        [InlineData(12, 2)]
        [InlineData(11, 1)]
        public void At_the_end_eighty_percent_raise_progress_and_the_kitchen_follows(int found, int progress)
        {
            if (Harness.InChild(new object[] { found, progress })) return;
            var game = Harness.Kitchen(1, 1, 1);
            var fridge = Start(game, 2);
            var intersect = fridge.Animations.OfType<FridgameIntersect>().Single();
            // Sets the private count to found * 2 through reflection, so 12 gives 24 of 30 and 11
            // gives 22 of 30. Only 24 of 30, which is eighty percent, raises Game3 from 1 to 2.
            typeof(FridgameIntersect).GetField("successCountVeg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(intersect, found * 2);
            var end = fridge.Animations.OfType<FridgeGameEnd>().Single();
            // Moves the end animation's ticker past its offset so that the end falls within the
            // frames run next. After 36 frames the count is shown and the fridge is still on layer
            // 1; after 4 more frames the kitchen has replaced it.
            end.Ticker = end.Offset + 200;
            Harness.Frames(game, 36);
            Assert.Equal(found * 2 + " / 30", fridge.FoundObjectsText.Text);
            Assert.Same(fridge, game.StageLayer[1]);
            Harness.Frames(game, 4);
            Assert.IsType<Kitchen>(game.StageLayer[1]);
            Assert.Equal(progress, game.CurrentUser.Game3);
        }

        /// <summary>
        /// At Game3 progress 0 the first start brings the tutorial to layer 4, and one frame later
        /// the fridge is paused under it.
        /// </summary>
        static Fridgegame FirstPlay(Game1 game)
        {
            var fridge = Start(game, 1);
            Assert.IsType<FridgegameTutorial>(game.StageLayer[4]);
            Assert.Equal(16, fridge.ThreadedFrazzles().Count);
            game.RunOneFrame();
            Assert.True(fridge.Paused);
            return fridge;
        }

        /// <summary>
        /// The tutorial's game holds 16 items and the fresh level-one game holds 15, which tells
        /// the two apart alongside NotSame.
        /// </summary>
        static void AssertFreshLevelOne(Game1 game, Fridgegame tutorialGame)
        {
            game.RunOneFrame();
            Assert.Null(game.StageLayer[4]);
            var fridge = Assert.IsType<Fridgegame>(game.StageLayer[1]);
            Assert.NotSame(tutorialGame, fridge);
            Assert.Equal(1, fridge.Difficulty);
            Assert.Equal(15, fridge.ThreadedFrazzles().Count);
            Assert.False(fridge.Paused);
        }

        [Fact]
        public void Fridge_tutorial_weiter_steps_end_in_a_fresh_level_one_game()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 0);
            var fridge = FirstPlay(game);
            var weiter = Harness.Find<FridgegameTutorialButton>(game.StageLayer[4]);
            // Takes five steps: four clicks, each followed by 70 frames with the tutorial still on
            // layer 4, then the click that ends it.
            Harness.StepThrough(game, weiter, 5);
            AssertFreshLevelOne(game, fridge);
        }

        [Fact]
        public void Fridge_tutorial_skip_ends_in_a_fresh_level_one_game()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 0);
            var fridge = FirstPlay(game);
            Harness.Find<TutorialSkipButton>(game.StageLayer[4]).handleLeftClick();
            AssertFreshLevelOne(game, fridge);
        }
    }
}
