/*
 * A Stage that shows an ingredient lexicon as a book, one ingredient per page, with a picture and
 * seven text fields. initialize sets the parent game and start index, builds the background, two
 * page-turn buttons, the frame and the page's text and picture objects, then calls
 * loadCurrentPageContent to fill them. loadCurrentPageContent wraps the index around the
 * ingredient collection and skips names in negativeList in the direction TurnForward gives. It
 * then loads that ingredient's LexiconPage and shows each field or "???", depending on the current
 * user's Game1, Game2 and Game3 values.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TestGame01.objects;
using System.Linq;
using HauteCuisineLibrary;

namespace TestGame01.lexicon
{
    class Lexicon : Stage
    {
        /// <summary>
        /// Lowercased ingredient name, used both as the asset name under "lexiconTexts/" and as the
        /// key checked against negativeList.
        /// </summary>
        private string xmlName;
        /// <summary>
        /// Starts true, so a skip during the first load moves forward through the collection.
        /// </summary>
        private bool _turnForward = true;

        /// <summary>
        /// Not range-checked here. loadCurrentPageContent only repairs a value one step past an
        /// end, and only in the direction matching TurnForward: with TurnForward true, -1 is not
        /// wrapped and reaches ElementAt.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                return _currentPageIndex;
            }
            set
            {
                _currentPageIndex = value;
            }
        }
        /// <summary>
        /// Selects which end wraps and which way blocked pages are skipped in
        /// loadCurrentPageContent.
        /// </summary>
        public bool TurnForward
        {
            get
            {
                return _turnForward;
            }
            set
            {
                _turnForward = value;
            }
        }

        // creates the list of undiscovered ingredient - Lexicon seiten
        List<string> negativeList = new List<string>();

        /// <summary>
        /// Index into IngredientCollection.Instance.AllIngredients for the page currently shown.
        /// </summary>
        int _currentPageIndex;

        Object2D _ingredientPicture;
        /// <summary>
        /// Created only in initialize and dereferenced on every loadCurrentPageContent call, so
        /// initialize must run first.
        /// </summary>
        Text2D _name, _origin, _taste, _preparation, _size, _recipe, _storage;

        /// <summary>
        /// Parsed text of the current page; its fields are copied into the Text2D objects above.
        /// </summary>
        LexiconPage _currentPageContent;

        /// <summary>
        /// startPage must be a valid index, because ElementAt on the next lines throws for any
        /// other value.
        /// </summary>
        public void initialize(Game1 parent, int startPage)
        {
            // Adds the names again on each call; duplicates do not change the Contains check.
            initializeNegativeList();

            _parentGame = parent;
            _currentPageIndex = startPage;
            xmlName = IngredientCollection.Instance.AllIngredients.ElementAt(startPage).Name;

            // All positions are offsets from the screen centre. On a 1920x1080 display the centre
            // is 960,540.
            Object2D back = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/lexikon/lexikon background"),
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2,
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(back);
            back.LayerDepth = 0.01f;

            // Seiten umblätterbuttons
            TurnPageButton pageButton1 = new TurnPageButton(_parentGame.Content.Load<Texture2D>("decoration/lexikon/corner left"),
                /* - hälfte des bildschirms
                 * - halb so breit wie der rahmen des Buches
                 * + ein bich nach innen von der linken aussenkante des Buchrahmen*/
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 195,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 300 - 63, this, false);
            // Same centre-based layout mirrored to the right: on 1920x1080, x = 960 + 512 - 63 -
            // 137 = 1272 and y = 540 + 300 - 70 = 770. The left button lands at 643,777.
            TurnPageButton pageButton2 = new TurnPageButton(_parentGame.Content.Load<Texture2D>("decoration/lexikon/corner right"),
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 512 - 63 - 137,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 300 - 70, this, true);

            _drawable2Ds.Add(pageButton1);
            _drawable2Ds.Add(pageButton2);

            // Lexikon seite
            Object2D frame = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/frame"),
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 1,
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(frame);

            // The text and picture objects exist only when this holds. loadCurrentPageContent
            // relies on them being non-null.
            if(_currentPageIndex >= 0 && _currentPageIndex < IngredientCollection.Instance.AllIngredients.Count)
            {
                // Objekte laden
                _name = new Text2D(IngredientCollection.Instance.AllIngredients[_currentPageIndex].Name,
                                             GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 190,
                                             GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 40);
                // Layer depths here are 0.01 for the background, 0.3 for text, 0.4 for the picture
                // and 1 for the frame.
                _name.LayerDepth = 0.3f;

                _ingredientPicture = new Object2D(_parentGame.Content.
                               Load<Texture2D>(IngredientCollection.Instance.AllIngredients[_currentPageIndex].StandardTexture),
                               GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 680,
                               GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 150, 200);
                _ingredientPicture.LayerDepth = 0.4f;
                _drawable2Ds.Add(_ingredientPicture);

                // "???" is only a starting value; loadCurrentPageContent overwrites every field
                // straight afterwards.
                _origin = new Text2D("???", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 140,
                                             GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 80, new Microsoft.Xna.Framework.Color(0, 0, 0, 255), "SegoePrint12");
                _origin.LayerDepth = 0.3f;

                _taste = new Text2D("???", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 140,
                                            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 50 + 20, new Microsoft.Xna.Framework.Color(0, 0, 0, 255), "SegoePrint12");
                _taste.LayerDepth = 0.3f;

                _size = new Text2D("???", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 210,
                                            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 470, new Microsoft.Xna.Framework.Color(0, 0, 0, 255), "SegoePrint12");
                _size.LayerDepth = 0.3f;

                _preparation = new Text2D("???", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 500,
                                            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 260, new Microsoft.Xna.Framework.Color(0, 0, 0, 255), "SegoePrint12");
                _preparation.LayerDepth = 0.3f;

                _recipe = new Text2D("???", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 500,
                                            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 390, new Microsoft.Xna.Framework.Color(0, 0, 0, 255), "SegoePrint12");
                _recipe.LayerDepth = 0.3f;

                _storage = new Text2D("???", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 140,
                                            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 410, new Microsoft.Xna.Framework.Color(0, 0, 0, 255), "SegoePrint12");
                _storage.LayerDepth = 0.3f;

                // The picture goes into _drawable2Ds and the texts into _texts2D, so the stage
                // draws them from those lists.
                _texts2D.Add(_name);
                _texts2D.Add(_origin);
                _texts2D.Add(_taste);
                _texts2D.Add(_preparation);
                _texts2D.Add(_recipe);
                _texts2D.Add(_storage);
                _texts2D.Add(_size);
            }

            // Fills the texts and resizes the picture for the start page, possibly moving past it
            // if it is in negativeList.
            loadCurrentPageContent();

            frame.LayerDepth = 1;
        }

        /// <summary>
        /// Wraps first, then skips blocked names. With 10 ingredients, index 10 going forward
        /// becomes 0 and index -1 going backward becomes 9. The skip loop ends only if at least one
        /// ingredient name is outside negativeList.
        /// </summary>
        public void loadCurrentPageContent()
        {
            if (_turnForward && _currentPageIndex > IngredientCollection.Instance.AllIngredients.Count - 1)
            {
                _currentPageIndex = 0;
            }

            if (!_turnForward && _currentPageIndex <= -1)
            {
                _currentPageIndex = IngredientCollection.Instance.AllIngredients.Count - 1;
            }

            // ToLower makes the match with the lowercase list entries independent of case. It also
            // yields the lowercase asset name.
            xmlName = IngredientCollection.Instance.AllIngredients.ElementAt(_currentPageIndex).Name.ToLower();
            while (negativeList.Contains(xmlName)) 
            {
                if (_turnForward)
                {
                    _currentPageIndex++;
                    if (_currentPageIndex > IngredientCollection.Instance.AllIngredients.Count - 1)
                    {
                        _currentPageIndex = 0;
                    }
                }
                else
                {
                    _currentPageIndex--;
                    if (_currentPageIndex <= -1)
                    {
                        _currentPageIndex = IngredientCollection.Instance.AllIngredients.Count - 1;
                    }
                }
                xmlName = IngredientCollection.Instance.AllIngredients.ElementAt(_currentPageIndex).Name.ToLower();
            }

            if(_currentPageIndex >= 0 && _currentPageIndex < IngredientCollection.Instance.AllIngredients.Count)
            {
                // ContentManager caches loaded assets by name, so turning back to a page reuses
                // the loaded LexiconPage.
                _currentPageContent = _parentGame.Content.Load<LexiconPage>("lexiconTexts/" + xmlName);

                _name.Text = IngredientCollection.Instance.AllIngredients.ElementAt(_currentPageIndex).Name;
                // Reveal thresholds: origin needs Game2 >= 3, taste Game1 >= 3, size Game2 >= 2,
                // preparation Game3 >= 1, recipe Game3 >= 2 and storage Game2 >= 1. For example,
                // Game2 = 2 shows size and storage but leaves origin as "???".
                if(_parentGame.CurrentUser.Game2 < 3)
                {
                    _origin.Text = "\n" + "      ???"; 
                }
                else
                {
                    _origin.Text = _currentPageContent.origin;
                }
                if (_parentGame.CurrentUser.Game1 < 3)
                {
                    _taste.Text = "\n" + "      ???";
                }
                else
                {
                    _taste.Text = _currentPageContent.taste;
                }
                if (_parentGame.CurrentUser.Game2 < 2)
                {
                    _size.Text = "\n" + "      ???";
                }
                else
                {
                    _size.Text = "\n" + "      Ungefähre Größe: " + _currentPageContent.size;
                }
                // Runs after the size branch so that a page whose size is a single space shows no
                // size line at all, even when revealed or hidden.
                if (_currentPageContent.size.Equals(" "))
                {
                    _size.Text = "";
                }
                if (_parentGame.CurrentUser.Game3 < 1)
                {
                    _preparation.Text = "\n" + "      ???";
                }
                else
                {
                    _preparation.Text = "\n" + "      Vorbereitung: " + _currentPageContent.preparation;
                }
                if (_parentGame.CurrentUser.Game3 < 2)
                {
                    _recipe.Text = "\n" + "      ???";
                }
                else
                {
                    _recipe.Text = "\n" + "      Bekannte Rezepte:" + _currentPageContent.recipe;
                }
                if (_parentGame.CurrentUser.Game2 < 1)
                {
                    _storage.Text = "\n" + "      ???";
                }
                else
                {
                    _storage.Text = "\n" + "      Lagerung: " + _currentPageContent.storage;
                }

                // Each ingredient has its own texture and dimensions. The source rectangle and
                // rotation centre are therefore reset to the new texture's full size and midpoint.
                _ingredientPicture.FrontTexture = _parentGame.Content.
                    Load<Texture2D>(IngredientCollection.Instance.AllIngredients[_currentPageIndex].StandardTexture);
                _ingredientPicture.SourceRectangle = new Rectangle(0, 0,
                    _ingredientPicture.FrontTexture.Width, _ingredientPicture.FrontTexture.Height);

                _ingredientPicture.RotationCenterX = _ingredientPicture.FrontTexture.Width / 2;
                _ingredientPicture.RotationCenterY = _ingredientPicture.FrontTexture.Height / 2;

                // Sizes the picture by its longer side, then copies the scale to the other axis so
                // both share one scale. Example: a 400x200 texture with PreferredSizeOnFrazzle 52
                // gets Width 1.9230769 * 52 ≈ 100.
                if (_ingredientPicture.FrontTexture.Width > _ingredientPicture.FrontTexture.Height)
                {
                    _ingredientPicture.Width = 1.9230769f * IngredientCollection.Instance.AllIngredients.ElementAt(_currentPageIndex).PreferredSizeOnFrazzle;
                    _ingredientPicture.ScaleY = _ingredientPicture.ScaleX;
                }
                else
                {
                    _ingredientPicture.Height = 1.9230769f * IngredientCollection.Instance.AllIngredients.ElementAt(_currentPageIndex).PreferredSizeOnFrazzle;
                    _ingredientPicture.ScaleX = _ingredientPicture.ScaleY;
                }
            }
        }

        // Für die dreckige Tomate und andere unentdeckte Ingredients.
        void initializeNegativeList()
        {
            // Entries are lowercase because they are compared with the lowercased xmlName; pages
            // with these names are never shown.
            negativeList.Add("krakauer");
            negativeList.Add("lasagne");
            negativeList.Add("marmelade");
            negativeList.Add("salami");
            negativeList.Add("softdrinks");
            negativeList.Add("torte");
        }
    }
}
