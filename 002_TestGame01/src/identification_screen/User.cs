namespace TestGame01.identification_screen
{

    /// <summary>
    /// class to collect all users of the game
    /// </summary>
    class User
    {
        private string _name;
        private int _game1_stage;
        private int _game2_stage;
        private int _game3_stage;
        private int _game1_wert1;
        private int _game1_wert2;
        private int _game1_wert3;
        private int _game2_wert1;
        private int _game2_wert2;
        private int _game2_wert3;
        private int _game3_wert1;
        private int _game3_wert2;
        private int _game3_wert3;

        /// <summary>
        /// get and set for the user name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// get and set on the state of game 1
        /// </summary>
        public int Game1
        {
            get { return _game1_stage; }
            set { _game1_stage = value; }
        }

        /// <summary>
        /// get and set on the state of game 2
        /// </summary>
        public int Game2
        {
            get { return _game2_stage; }
            set { _game2_stage = value; }
        }

        /// <summary>
        /// get and set on the state of game 3
        /// </summary>
        public int Game3
        {
            get { return _game3_stage; }
            set { _game3_stage = value; }
        }

        public int Game1_wert1
        {
            get { return _game1_wert1; }
            set { _game1_wert1 = value; }
        }

        public int Game1_wert2
        {
            get { return _game1_wert2; }
            set { _game1_wert2 = value; }
        }

        public int Game1_wert3
        {
            get { return _game1_wert3; }
            set { _game1_wert3 = value; }
        }

        public int Game2_wert1
        {
            get { return _game2_wert1; }
            set { _game2_wert1 = value; }
        }

        public int Game2_wert2
        {
            get { return _game2_wert2; }
            set { _game2_wert2 = value; }
        }

        public int Game2_wert3
        {
            get { return _game2_wert3; }
            set { _game2_wert3 = value; }
        }

        public int Game3_wert1
        {
            get { return _game3_wert1; }
            set { _game3_wert1 = value; }
        }

        public int Game3_wert2
        {
            get { return _game3_wert2; }
            set { _game3_wert2 = value; }
        }

        public int Game3_wert3
        {
            get { return _game3_wert3; }
            set { _game3_wert3 = value; }
        }

        /// <summary>
        /// constructor for a new user
        /// </summary>
        /// <param name="name">the user´s new name</param>
        public User(string name)
        {
            _name = name;
            _game1_stage = 0;
            // A new user starts every game at stage 0.
            _game2_stage = 0;
            _game3_stage = 0;
            // Game 1 values start at 1000, game 2 values at 300 and game 3 values at 0; these are
            // the defaults a fresh profile gets.
            _game1_wert1 = 1000;
            _game1_wert2 = 1000;
            _game1_wert3 = 1000;
            _game2_wert1 = 300;
            _game2_wert2 = 300;
            _game2_wert3 = 300;
            _game3_wert1 = 0;
            _game3_wert2 = 0;
            _game3_wert3 = 0;
        }

        /// <summary>
        /// constructor for an existing user
        /// </summary>
        /// <param name="name">the user´s name</param>
        /// <param name="game1">state of game 1 the user is in(if he has not logged in so far it is 0 )</param>
        /// <param name="game2">state of game 2 the user is in(if he has not logged in so far it is 0 )</param>
        /// <param name="game3">state of game 3 the user is in(if he has not logged in so far it is 0 )</param>
        public User(string name, int game1, int game2, int game3, int game1_wert1, int game1_wert2, int game1_wert3, int game2_wert1, int game2_wert2, int game2_wert3, int game3_wert1, int game3_wert2, int game3_wert3)
        {
            _name = name;
            _game1_stage = game1;
            _game2_stage = game2;
            _game3_stage = game3;
            _game1_wert1 = game1_wert1;
            _game1_wert2 = game1_wert2;
            _game1_wert3 = game1_wert3;
            _game2_wert1 = game2_wert1;
            _game2_wert2 = game2_wert2;
            _game2_wert3 = game2_wert3;
            _game3_wert1 = game3_wert1;
            _game3_wert2 = game3_wert2;
            _game3_wert3 = game3_wert3;
        }

        /// <summary>
        /// method to determinate the overall state of a user (how much the
        /// user has accomplish in play so far
        /// </summary>
        /// <returns>the sum of the stages of all games</returns>
        public int getState()
        {
            return _game1_stage + _game2_stage + _game3_stage;
        }
    }
}
