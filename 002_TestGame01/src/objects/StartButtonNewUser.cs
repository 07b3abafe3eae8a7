using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using TestGame01.identification_screen;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using TestGame01.io;

namespace TestGame01.objects
{
    /// <summary>
    /// Button which is used to start the game with a new user
    /// </summary>
    class StartButtonNewUser : Object2D
    {
        private ID_Screen _parentScreen;
        private User_Management um;
        private String newUserName;
        private User newUser;
        private string[]  affe;
        

        /// <summary>
        /// constructor for a StartButtonNewUser 
        /// </summary>
        /// <param name="texture">the button´s texture</param>
        /// <param name="posX">x coordinate on the screen</param>
        /// <param name="posY">y coordinate on the screen</param>
        /// <param name="parent">the the `Id_Screen´ on which the button works</param>
        public StartButtonNewUser(Texture2D texture, float posX, float posY, ID_Screen parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width/2;
            _rotationCenterY = _sourceRectangle.Height/2;
            _parentScreen = parent;
        }

        /// <summary>
        /// The click sound plays only when sound is not muted; the sound effect is loaded through
        /// the content manager either way.
        /// </summary>
        public override void handleLeftClick()
        {
            SoundEffect soundEffect = _parentScreen.ParentGame.Content.Load<SoundEffect>("sounds/click");
            if (!_parentScreen.ParentGame.SoundMuted)
            {
                soundEffect.Play(); 
            }
         
            // The name input text is used as the user name as it is. A name with a saved record
            // resumes it; any other name gets a new User with the default stages and values.
            newUserName = _parentScreen.NameInput.Text;
            um = new User_Management();
            newUser = um.userLoad(newUserName);
            if (newUser == null || newUser.Name != newUserName)
            {
                newUser = new User(newUserName);
            }
            _parentScreen.ParentGame.CurrentUser = newUser;
            // The current user has to be set before the kitchen starts, because kitchen setup such
            // as the tutorial name text reads CurrentUser.
            _parentScreen.ParentGame.startKitchen(false);
            
        }
    }
}
