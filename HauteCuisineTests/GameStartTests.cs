/*
 * Checks the path from the intro through the name screen to the kitchen, and checks that Escape on
 * the name screen ends the program.
 */
using TestGame01.identification_screen;
using TestGame01.kitchen;
using TestGame01.objects;
using Xunit;

namespace HauteCuisineTests
{
    public class GameStartTests
    {
        [Fact]
        public void Intro_comes_first_and_the_id_screen_follows_it()
        {
            if (Harness.InChild()) return;
            var game = Harness.NewGame();
            Assert.IsType<Intro>(game.StageLayer[1]);
            // The intro must hand over to the ID screen within 390 frames.
            Harness.Frames(game, 390);
            Assert.IsType<ID_Screen>(game.StageLayer[1]);
        }

        [Fact]
        public void Typed_name_and_add_user_open_the_kitchen_for_that_player()
        {
            if (Harness.InChild()) return;
            var game = Harness.NewGame();
            game.startID_Screen();
            game.RunOneFrame();
            var screen = (ID_Screen)game.StageLayer[1];
            // F1 and keypad 1 are typed among the letters, yet the field must read exactly the
            // four letters, so neither key adds text. done clicks the add-user button only once
            // the field holds that name.
            Harness.RunWithInput(game, () => { foreach (var k in new[] { "a", "n", "F1", "KP_1", "n", "a" }) Harness.Key(k); }, () =>
            {
                if (screen.NameInput.Text != "anna") return false;
                Harness.Find<StartButtonNewUser>(screen).handleLeftClick();
                return true;
            });
            Assert.IsType<Kitchen>(game.StageLayer[1]);
            Assert.Equal("anna", game.CurrentUser.Name);
        }

        [Fact]
        public void Escape_on_the_id_screen_ends_the_program()
        {
            if (Harness.InChild()) return;
            var game = Harness.NewGame();
            game.startID_Screen();
            game.RunOneFrame();
            // done never holds, so a true result means the game exited on its own before the
            // one-minute limit.
            Assert.True(Harness.RunWithInput(game, () => Harness.Key("Escape"), () => false));
        }
    }
}
