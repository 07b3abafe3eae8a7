/*
 * Builds the memory game's guided tutorial on top of an existing Memory. It sets up a helper
 * figure, a speech bubble, a continue button and a skip button, plus a chain of aggregated
 * animations that flip the first card and its partner and move the helper and the bubble. The
 * continue button holds one animation at a time in LeftClickAnimation, and nextAnimation swaps in
 * the next one by step number; step 4 ends the tutorial. Ending or skipping clears this stage's
 * drawables, puts a freshly initialized Memory in StageLayer[1], empties StageLayer[4], makes the
 * overlay's book clickable again and sets the completion flags on the game.
 */
namespace TestGame01.memory {
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using TestGame01.animations;
    using TestGame01.io;
    using System.Xml.Serialization;
    using System.Resources;
    using TestGame01.objects;


    class MemoryTutorial : Stage {
        private Memory _parentMemory;
        private MenuOverlay _parentOverlay;
        /// <summary>
        /// The continue button. Its click animation starts as flipAnimation1 and is reassigned by
        /// nextAnimation.
        /// </summary>
        private MemoryTutorialButton weiter;
        private TutorialSkipButton skip;
        /// <summary>
        /// The step animations, handed to the continue button in order by nextAnimation cases 1 to
        /// 3.
        /// </summary>
        private AggregatedAnimation2D animation1;
        private AggregatedAnimation2D animation2;
        private AggregatedAnimation2D animation3;
        private Helper _helper;

        internal Memory ParentMemory {
            get { return _parentMemory; }
            set { _parentMemory = value; }
        }

        internal Helper Helper {
            get { return _helper; }
            set { _helper = value; }
        }
        /// <summary>
        /// The move counter label, positioned from the current display mode's width and height.
        /// </summary>
        private Text2D movesText = new Text2D("Züge: 0", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 400, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 290);

        public MemoryTutorial(Memory parentMemory, MenuOverlay parentOverlay) {
            _parentMemory = parentMemory;
            _parentOverlay = parentOverlay;

            // The top-left card anchors the helper's position and is the card the tutorial flips,
            // so AllCards needs a card at [0, 0].
            MemoryCard firstCard = _parentMemory.AllCards[0, 0];

            // Nummer der Züge 
            movesText.LayerDepth = 0.95f;
            _texts2D.Add(movesText);


            // Erstelle den Koch
            _helper = new Helper(firstCard.PosX + firstCard.Width / 2 + 30, firstCard.PosY + firstCard.Height / 2 - 40,
            _parentMemory.ParentGame);
            // Zeichne den Koch
            _drawable2Ds.Add(_helper);
            // The mouth is a separate drawable with its own depth, 0.6 against the helper's 0.5.
            _drawable2Ds.Add(_helper.Mouth);
            _helper.Mouth.LayerDepth = 0.6f;
            _helper.LayerDepth = 0.5f;

            // Koch bewegen handhaben
            _animations.Add(_helper.Animation);
            // The helper's own animation is registered and activated so that it runs alongside the
            // tutorial animations.
            _helper.Animation.Active = true;

            // Skipbutton erstellen und zeichnen
            skip = new TutorialSkipButton(
                        _parentMemory.ParentGame.Content.Load<Texture2D>("tutorialTexts/skip"),
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 512,
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 300, this);
            _drawable2Ds.Add(skip);
            skip.LayerDepth = .7f;
            skip.Clickable = true;
            // Sets the pivot to the texture's lower-right corner (Width, Height).
            skip.RotationCenterX = skip.Width;
            skip.RotationCenterY = skip.Height;


            // Erstelle Chat
            Object2D chat = new Object2D(
                        _parentMemory.ParentGame.Content.Load<Texture2D>("tutorialTexts/memoryTut1"),
                        _helper.PosX + 126, // Abstand etwas rücken damit Sprechblase stimmt
                        _helper.PosY - 37);       // Abstand etwas rücken damit Sprechblase stimmt

            // Zeichne Chat
            chat.RotationCenterX = 0;
            // With the pivot at the top-left, the offsets from the helper's position set where the
            // bubble's corner goes.
            chat.RotationCenterY = 0;
            _drawable2Ds.Add(chat);
            chat.LayerDepth = 0.6f;

            // Sets TogglePause on the memory and makes the book unclickable. The book becomes
            // clickable again in case 4 and in skipTutorial.
            _parentMemory.TogglePause = true;
            _parentOverlay.Book.Clickable = false;

            // Erstelle den 1. Chat des Kochs
            AggregatedAnimation2D flipAnimation1 = new AggregatedAnimation2D(null, 3, 00, 40);
            flipAnimation1.MemberAnimations[0] = new ZAxisRotate2D(firstCard, 00, 40, 0.5f);
            flipAnimation1.MemberAnimations[1] = new XAxisRotate2D(firstCard, 00, 40, 0.5f);
            flipAnimation1.MemberAnimations[2] = new FrontTextureChange(chat, _parentMemory.ParentGame.Content.Load<Texture2D>("tutorialTexts/memoryTut2"));

            _animations.Add(flipAnimation1);
            // 1.2. Weiterbutton auf 1. Chatanimation reagieren lassen
            // --> Nächste Animation wird in nextAnimation(nummer-der-animation) bestimmt
            weiter = new MemoryTutorialButton(
                        _parentMemory.ParentGame.Content.Load<Texture2D>("tutorialTexts/weiter"),
                        chat.PosX + chat.Width - 100,
                        chat.PosY + chat.Height - 40, this);       //Abstand etwas rücken damit Button stimmt

            // Zeichne Weiter
            _drawable2Ds.Add(weiter);
            weiter.LayerDepth = .7f;
            weiter.Clickable = true;

            // The first click uses flipAnimation1; later clicks use whatever nextAnimation
            // assigns.
            weiter.LeftClickAnimation = flipAnimation1;


            // Erstelle 1. Kartenflip
            MemoryCard associateCard = firstCard.Associate;
            AggregatedAnimation2D cardFlip = new AggregatedAnimation2D(null, 2, 00, 40);

            cardFlip.MemberAnimations[0] = new ZAxisRotate2D(associateCard, 00, 40, 0.5f);
            cardFlip.MemberAnimations[1] = new XAxisRotate2D(associateCard, 00, 40, 0.5f);


            // Gives the first card its ingredient's AssociateTexture, rotates it again and fades
            // the bubble and the button. It is not added to _animations itself but runs as member
            // 7 of animation1.
            AggregatedAnimation2D flipAnimation2 = new AggregatedAnimation2D(null, 5, 100 + 0, 40);
            flipAnimation2.MemberAnimations[0] = new FrontTextureChange(firstCard, _parentMemory.ParentGame.Content.Load<Texture2D>(firstCard.Ingredient.AssociateTexture));
            flipAnimation2.MemberAnimations[1] = new ZAxisRotate2D(firstCard, 00, 40, 1);
            flipAnimation2.MemberAnimations[2] = new XAxisRotate2D(firstCard, 00, 40, 0.5f);
            flipAnimation2.MemberAnimations[3] = new Fade(chat, 00, 10, 0, 1);
            flipAnimation2.MemberAnimations[4] = new Fade(weiter, 00, 10, 0, 1);

            // Animation für 1. Chatanimation: Kartenflip rückgängig machen + Koch bewegen
            animation1 = new AggregatedAnimation2D(null, 8, 0, 140);
            animation1.MemberAnimations[0] = cardFlip;
            animation1.MemberAnimations[1] = new MoveToPos2D(_helper, 10, 30,
                                                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 380, // Abstand etwas rücken damit Chat richtig ist
                                                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 170);// Abstand etwas rücken damit Chat richtig ist
            animation1.MemberAnimations[2] = new Fade(chat, 0, 10, 1f, 0f);
            animation1.MemberAnimations[3] = new Fade(weiter, 0, 10, 1f, 0f);
            animation1.MemberAnimations[4] = new FrontTextureChange(chat, _parentMemory.ParentGame.Content.Load<Texture2D>("tutorialTexts/memoryTut3"));
            // The target x subtracts chat.Width. Because the bubble's pivot is its top-left, its
            // right edge ends 400 right of the screen center.
            animation1.MemberAnimations[5] = new MoveToPos2D(chat, 11, 3, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 400 - chat.Width, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 120); // Abstand etwas rücken damit Chat richtig ist
            animation1.MemberAnimations[6] = new MoveToPos2D(weiter, 11, 3, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 250, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 200); // Abstand etwas rücken damit Chat richtig ist
            animation1.MemberAnimations[7] = flipAnimation2;
            _animations.Add(animation1);

            // Animation für 2. chatanimation: Chat2 rückgängig + Chat3 hin + weg
            animation2 = new AggregatedAnimation2D(null, 9, 0, 140);
            animation2.MemberAnimations[1] = new MoveToPos2D(_helper, 10, 30,
                                                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 20,// Abstand etwas rücken damit Chat richtig ist
                                                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 220);// Abstand etwas rücken damit Chat richtig ist
            animation2.MemberAnimations[2] = new Fade(chat, 0, 10, 1f, 0f);
            animation2.MemberAnimations[3] = new Fade(weiter, 0, 10, 1f, 0f);
            animation2.MemberAnimations[4] = new FrontTextureChange(chat, _parentMemory.ParentGame.Content.Load<Texture2D>("tutorialTexts/memoryTut4"));
            animation2.MemberAnimations[5] = new MoveToPos2D(chat, 10, 3, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 600 - chat.Width, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 150); // Abstand etwas rücken damit Chat richtig ist
            animation2.MemberAnimations[6] = new MoveToPos2D(weiter, 10, 3, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 430, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 215);// Abstand etwas rücken damit Chat richtig ist
            animation2.MemberAnimations[7] = new Fade(chat, 40, 10, 0f, 1f);
            animation2.MemberAnimations[0] = new Fade(weiter, 40, 10, 0f, 1f);
            _animations.Add(animation2);

            // Animation für 3. chatanimation: Chat3 rückgängig + Koch weg  
            animation3 = new AggregatedAnimation2D(null, 9, 00, 140);
            animation3.MemberAnimations[0] = new Fade(_helper, 0, 10, 1f, 0f);
            _animations.Add(animation3);
        }

        /// <summary>
        /// Handle Stage-specific animations
        /// </summary>
        /// <param name="count">Which next animation should be played</param>
        /// 
        public void nextAnimation(int count) {

            // Cases 1 to 3 only swap the continue button's LeftClickAnimation. Any count outside 1
            // to 4 just writes a console line.
            switch (count) {
                case 1: weiter.LeftClickAnimation = animation1; break;
                case 2: weiter.LeftClickAnimation = animation2; break;
                case 3: weiter.LeftClickAnimation = animation3; break;

                // Tutorial Karten Memory abschließen und Sonderzeichen aktivieren
                case 4:
                    // Removes every drawable of this stage: the helper, mouth, bubble, skip button
                    // and continue button.
                    _drawable2Ds.Clear();

                    // A new Memory initialized with 1 replaces whatever stage is in StageLayer[1].
                    Memory memory = new Memory();
                    memory.initialize(_parentMemory.ParentGame, 1);

                    _parentMemory.ParentGame.StageLayer[1] = memory;

                    // reaktivieren des Kochbuchs
                    _parentOverlay.Book.Clickable = true;
                    // Case 4 sets only MemoryTutorialDone, while skipTutorial also sets
                    // KitchenTutorialDone.
                    _parentMemory.ParentGame.MemoryTutorialDone = true;
                    _parentMemory.ParentGame.StageLayer[4] = null;

                    break;
                default: Console.WriteLine("Default case"); break;
            }

        }

        /// <summary>
        /// Does the same teardown as case 4 and can be reached at any step. It also sets
        /// TogglePause and KitchenTutorialDone.
        /// </summary>
        public override void skipTutorial(){

            _drawable2Ds.Clear();

            // Pause für den animierten Hintergrund wieder auf
            _parentMemory.TogglePause = true;

            Memory memory = new Memory();
            memory.initialize(_parentMemory.ParentGame, 1);

            _parentMemory.ParentGame.StageLayer[1] = memory;

            // reaktivieren des Kochbuchs
            _parentOverlay.Book.Clickable = true;
            _parentMemory.ParentGame.StageLayer[4] = null;

            _parentMemory.ParentGame.KitchenTutorialDone = true;
            _parentMemory.ParentGame.MemoryTutorialDone = true;

        }
    }
}
