/*
 * Tests for the hidden-picture minigame, each building a game through Harness and starting a level
 * with Start. Item and Shown read the wanted list and the shown names so that clicks can be
 * checked against them. Clicks are checked for their time effect and for what they remove. Winning
 * or running out of time is checked to return to the kitchen, and a first play is checked to open
 * a tutorial that pauses the picture until it ends.
 */
using System.Linq;
using TestGame01;
using TestGame01.kitchen;
using TestGame01.wimmelbild;
using TestGame01.objects;
using Xunit;

namespace HauteCuisineTests
{
    public class WimmelbildTests
    {
        static Wimmelbild Start(Game1 game, int level)
        {
            // One frame must run before the picture can be read from StageLayer[1].
            game.startWimmelbild(level);
            game.RunOneFrame();
            return Assert.IsType<Wimmelbild>(game.StageLayer[1]);
        }

        /// <summary>
        /// Picks the frazzle that stands for the Suchliste entry at the given position, so clicks
        /// can target a wanted item by its index.
        /// </summary>
        static Frazzle2 Item(Wimmelbild picture, int indexInSuchliste)
        {
            var wanted = picture.Suchliste.ElementAt(indexInSuchliste);
            return picture.AllFrazzles.First(f => f.Ingredient == wanted);
        }

        /// <summary>
        /// Only the first three wanted names are shown, as the first test checks.
        /// </summary>
        static string[] Shown(Wimmelbild picture)
        {
            return picture.Anzeigeliste.Select(t => t.Text).ToArray();
        }

        [Fact]
        public void Wanted_items_leave_the_list_and_give_time_other_items_cost_time()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 0);
            var picture = Start(game, 1);
            Assert.Equal(20, picture.AllFrazzles.Count);
            Assert.Equal(10, picture.Suchliste.Count);
            Assert.Equal(picture.Suchliste.Take(3).Select(i => i.Name), Shown(picture));

            // Entry 1 is among the three shown names.
            var wanted = Item(picture, 1);
            string next = picture.Suchliste.ElementAt(3).Name;
            int time = picture.Framecounter;
            wanted.handleLeftClick();
            Assert.Equal(9, picture.Suchliste.Count);
            Assert.DoesNotContain(wanted.Ingredient, picture.Suchliste);
            // Removing shown entry 1 moves the fourth wanted name into slot 1, so the gap is
            // filled in place rather than appended.
            Assert.Equal(next, Shown(picture)[1]);
            // Framecounter counts up toward MaxTime, so a found item lowers it by 100, giving time
            // back.
            Assert.Equal(time - 100, picture.Framecounter);

            // Entry 5 is wanted but not yet shown, so clicking it costs 600 frames (time - 100
            // becomes time + 500) and leaves the item and the list untouched.
            var hidden = Item(picture, 5);
            hidden.handleLeftClick();
            Assert.Equal(time + 500, picture.Framecounter);
            Assert.Contains(hidden, picture.AllFrazzles);
            Assert.Equal(9, picture.Suchliste.Count);

            // An item not on the wanted list also costs 600 frames, giving time + 1100, and is
            // removed from the picture.
            var decoy = picture.AllFrazzles.First(f => !picture.Suchliste.Contains(f.Ingredient));
            decoy.handleLeftClick();
            Assert.Equal(time + 1100, picture.Framecounter);
            Assert.DoesNotContain(decoy, picture.AllFrazzles);
        }

        [Fact]
        public void All_found_wins_raises_progress_and_returns_to_the_kitchen()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 0);
            var picture = Start(game, 2);
            Assert.Equal(40, picture.AllFrazzles.Count);
            // Always clicking entry 0 clears level 2's twenty wanted items one by one.
            while (picture.Suchliste.Count > 0)
            {
                Item(picture, 0).handleLeftClick();
                game.RunOneFrame();
            }
            Assert.Equal("20 / 20", picture.FoundItems.Text);
            // After 152 frames the kitchen is back, and Game2 rises from 1 to 2.
            Harness.Frames(game, 152);
            Assert.IsType<Kitchen>(game.StageLayer[1]);
            Assert.Equal(2, game.CurrentUser.Game2);
        }

        [Fact]
        public void Time_out_loses_and_returns_to_the_kitchen()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 1, 0);
            var picture = Start(game, 1);
            // Two frames before the limit, so three frames are enough to run out of time.
            picture.Framecounter = picture.MaxTime - 2;
            Harness.Frames(game, 3);
            Assert.Contains(picture.LoseText, picture.Texts2D);
            Assert.Equal("Du hast verloren!", picture.LoseText.Text);
            Assert.Equal("0:00", picture.TimeDisplay.Text);
            Assert.False(picture.AllFrazzles.First().Clickable);
            Harness.Frames(game, 150);
            Assert.IsType<Kitchen>(game.StageLayer[1]);
            // A loss leaves Game2 at 1.
            Assert.Equal(1, game.CurrentUser.Game2);
        }

        static Wimmelbild FirstPlay(Game1 game)
        {
            var picture = Start(game, 1);
            Assert.IsType<WimmelbildTutorial>(game.StageLayer[4]);
            game.RunOneFrame();
            Assert.True(picture.Paused);
            return picture;
        }

        static void AssertResumed(Game1 game, Wimmelbild picture)
        {
            game.RunOneFrame();
            Assert.Null(game.StageLayer[4]);
            Assert.Same(picture, game.StageLayer[1]);
            Assert.False(picture.Paused);
            Assert.True(picture.AllFrazzles.First().Clickable);
        }

        [Fact]
        public void Wimmelbild_tutorial_weiter_steps_end_it_and_resume_the_game()
        {
            if (Harness.InChild()) return;
            // Unlike the other tests, the second argument is 0, and this setup opens the tutorial
            // at StageLayer[4].
            var game = Harness.Kitchen(1, 0, 0);
            var picture = FirstPlay(game);
            var weiter = Harness.Find<WimmelbildTutorialButton>(game.StageLayer[4]);
            var panel = Harness.Textured(game.StageLayer[4], "tutorialTexts/wimmelTut0");
            // The button must lie above the text panel.
            Assert.True(weiter.LayerDepth > panel.LayerDepth);
            Harness.StepThrough(game, weiter, 6);
            AssertResumed(game, picture);
        }

        [Fact]
        public void Wimmelbild_tutorial_skip_ends_it_and_resumes_the_game()
        {
            if (Harness.InChild()) return;
            var game = Harness.Kitchen(1, 0, 0);
            var picture = FirstPlay(game);
            Harness.Find<TutorialSkipButton>(game.StageLayer[4]).handleLeftClick();
            AssertResumed(game, picture);
        }
    }
}
