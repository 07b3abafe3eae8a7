/*
 * Builds one shared, in-memory catalogue of 87 Ingredient objects and hands it out through a
 * static accessor. The single instance is created by a static field initializer, whose private
 * constructor makes an empty list and then fills it by calling loadAllIngredients. That method is
 * a flat sequence of blocks, one per ingredient: it sets a display name, category tags such as
 * "Obst", "Gemüse", "Fleisch" or "Milchprodukt", an optional PreferredSizeOnFrazzle, and exactly
 * one tag from the set "korb", "fach0" to "fach3", "türOben" and "türUnten". Callers reach
 * everything through Instance.AllIngredients, which returns the live list rather than a copy.
 */
using System.Collections.Generic;
using TestGame01.objects;

namespace TestGame01.lexicon
{
    /// <summary>
    /// This class holds all Ingredients in a List "allIngredients". An instance can be obtained with the Static Getter.
    /// </summary>
    class IngredientCollection
    {
        /// <summary>
        /// Backing list for AllIngredients; it is assigned once in the constructor and filled only
        /// by loadAllIngredients, so after construction it holds every entry in the exact order of
        /// the Add calls below.
        /// </summary>
        List<Ingredient> _allIngredients;
        /// <summary>
        /// Created eagerly by the static field initializer, so the whole catalogue is built on the
        /// first access to the type and that one object is shared by every caller; the CLR runs a
        /// static initializer once per application domain.
        /// </summary>
        private static  IngredientCollection _instance = new IngredientCollection();

        //private constructor: creates the list and loads all Ingredients via "loadAllIngredients"
        private IngredientCollection() {
            // The list must exist before loadAllIngredients runs, because every block in that
            // method calls _allIngredients.Add, and those calls would throw a
            // NullReferenceException on an unassigned field.
            _allIngredients = new List<Ingredient>();
            // Loading happens inside the constructor, so the instance is never observable with an
            // empty or half-filled list through Instance.
            loadAllIngredients();
        }

        /// <summary>
        ///  Static Getter for the Singleton Instance of this Class.
        /// </summary>
        public static IngredientCollection Instance
        {
            // Returns the object made by the field initializer; there is no lazy creation and no
            // null check, since the field is set before any static member can be used.
            get { return _instance; }
        }

        /// <summary>
        /// Returns a List holding all Ingredients within this Collection.
        /// </summary>
        internal List<Ingredient> AllIngredients
        {
            // Hands out the internal List itself, so an Add, Remove or Sort done by a caller
            // changes the catalogue seen by every other user of Instance.
            get { return _allIngredients; }
        }

        /// <summary>
        /// Creates all Ingredients and adds them to the AllIngredients List.
        /// </summary>
        private void loadAllIngredients()
        {
            // Each block below follows one pattern: construct with the display name, add category
            // tags, optionally set PreferredSizeOnFrazzle, add to the list, and add one placement
            // tag. For Ananas that gives the tags "Obst", "Bromelie", "Tropische Frucht" and
            // "korb", and a size of 115.
            Ingredient ananas = new Ingredient("Ananas");
            ananas.Tags.Add("Obst");
            ananas.Tags.Add("Bromelie");
            ananas.Tags.Add("Tropische Frucht");
            // Set values range from 50 (for example Brombeere, Pflaume, Tomate) to 130 (Lasagne,
            // Porree, Torte); entries that skip this line keep whatever value the Ingredient
            // constructor leaves in place.
            ananas.PreferredSizeOnFrazzle = 115;
            _allIngredients.Add(ananas);
            // Every ingredient tagged "Obst" receives "korb" as its placement tag, except Limette
            // and Zitrone, which receive "türOben".
            ananas.Tags.Add("korb");
          
            // The Add to the list and the last tag call come in different orders from block to
            // block, but every block finishes before the next ingredient is created, so the list
            // only ever grows in the order the blocks appear.
            Ingredient apfel = new Ingredient("Apfel");
            apfel.Tags.Add("Obst");
            apfel.Tags.Add("Kernobst");
            apfel.PreferredSizeOnFrazzle = 60;
            _allIngredients.Add(apfel);
            apfel.Tags.Add("korb");
            
            Ingredient aprikose = new Ingredient("Aprikose");
            aprikose.Tags.Add("Obst");
            aprikose.Tags.Add("Steinobst");
            aprikose.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(aprikose);
            aprikose.Tags.Add("korb");
            
            Ingredient artischocke = new Ingredient("Artischocke");
            artischocke.Tags.Add("Gemüse");
            artischocke.Tags.Add("Blütengemüse");
            artischocke.PreferredSizeOnFrazzle = 75;
            _allIngredients.Add(artischocke);
            // Every ingredient tagged "Gemüse" receives "fach0", including the mushrooms
            // Champignon and Steinpilz, which are grouped with the vegetables here.
            artischocke.Tags.Add("fach0");
            
            Ingredient aubergine = new Ingredient("Aubergine");
            aubergine.Tags.Add("Gemüse");
            aubergine.Tags.Add("Nachtschattengewächs");
            aubergine.PreferredSizeOnFrazzle = 105;
            _allIngredients.Add(aubergine);
            aubergine.Tags.Add("fach0");
            
            Ingredient avocado = new Ingredient("Avocado");
            avocado.Tags.Add("Obst");
            avocado.Tags.Add("Tropische Frucht");
            avocado.PreferredSizeOnFrazzle = 90;
            _allIngredients.Add(avocado);
            avocado.Tags.Add("korb");
            
            Ingredient banane = new Ingredient("Banane");
            banane.Tags.Add("Obst");
            banane.Tags.Add("Tropische Frucht");
            banane.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(banane);
            banane.Tags.Add("korb");

            Ingredient birne = new Ingredient("Birne");
            birne.Tags.Add("Obst");
            birne.Tags.Add("Kernobst");
            birne.PreferredSizeOnFrazzle = 90;
            _allIngredients.Add(birne);
            birne.Tags.Add("korb");

            // An ingredient can carry more than one subcategory: Blumenkohl, and Brokkoli after
            // it, have both "Kohlgemüse" and "Blütengemüse" in addition to "Gemüse".
            Ingredient blumenkohl = new Ingredient("Blumenkohl");
            blumenkohl.Tags.Add("Gemüse");
            blumenkohl.Tags.Add("Kohlgemüse");
            blumenkohl.Tags.Add("Blütengemüse");
            blumenkohl.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(blumenkohl);
            blumenkohl.Tags.Add("fach0");

            Ingredient brokkoli = new Ingredient("Brokkoli");
            brokkoli.Tags.Add("Gemüse");
            brokkoli.Tags.Add("Kohlgemüse");
            brokkoli.Tags.Add("Blütengemüse");
            brokkoli.PreferredSizeOnFrazzle = 95;
            _allIngredients.Add(brokkoli);
            brokkoli.Tags.Add("fach0");

            Ingredient brombeere = new Ingredient("Brombeere");
            brombeere.Tags.Add("Obst");
            brombeere.Tags.Add("Beerenobst");
            brombeere.PreferredSizeOnFrazzle = 50;
            _allIngredients.Add(brombeere);
            brombeere.Tags.Add("korb");

            // Dairy items are split between placement tags: Butter gets "türOben", Milch gets
            // "türUnten", and Camembert, Mozzarella, Parmesan and Sahne get "fach2". Here the
            // placement tag is added before the list Add, unlike the fruit and vegetable blocks.
            Ingredient butter = new Ingredient("Butter");
            butter.Tags.Add("Milchprodukt");
            butter.Tags.Add("türOben");
            butter.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(butter);

            // Camembert sets no PreferredSizeOnFrazzle. Neither do Drachenfrucht, Eier,
            // Erbsenschote, Mozzarella, Parmesan, Peperoni, Rindfleisch, Schalotte,
            // Schweinefleisch and Zwiebel, which makes 11 entries in all.
            Ingredient camembert = new Ingredient("Camembert");
            camembert.Tags.Add("Milchprodukt");
            camembert.Tags.Add("Käse");
            camembert.Tags.Add("fach2");
            _allIngredients.Add(camembert);

            Ingredient champignon = new Ingredient("Champignon");
            champignon.Tags.Add("Gemüse");
            champignon.Tags.Add("Pilz");
            champignon.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(champignon);
            champignon.Tags.Add("fach0");

            Ingredient drachenfrucht = new Ingredient("Drachenfrucht");
            drachenfrucht.Tags.Add("Obst");
            drachenfrucht.Tags.Add("Tropische Frucht");
            _allIngredients.Add(drachenfrucht);
            drachenfrucht.Tags.Add("korb");

            // Eier gets no category tag, only the placement tag "türOben", so a search by category
            // such as "Milchprodukt" will not find it.
            Ingredient eier = new Ingredient("Eier");
            _allIngredients.Add(eier);
            eier.Tags.Add("türOben");

            Ingredient erbsenschote = new Ingredient("Erbsenschote");
            erbsenschote.Tags.Add("Gemüse");
            erbsenschote.Tags.Add("Hülsenfrucht");
            _allIngredients.Add(erbsenschote);
            erbsenschote.Tags.Add("fach0");

            Ingredient erdbeere = new Ingredient("Erdbeere");
            erdbeere.Tags.Add("Obst");
            erdbeere.Tags.Add("Beerenobst");
            erdbeere.PreferredSizeOnFrazzle = 65;
            _allIngredients.Add(erdbeere);
            erdbeere.Tags.Add("korb");

            Ingredient feige = new Ingredient("Feige");
            feige.Tags.Add("Obst");
            feige.Tags.Add("Steinobst");
            feige.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(feige);
            feige.Tags.Add("korb");

            Ingredient fenchel = new Ingredient("Fenchel");
            fenchel.Tags.Add("Gemüse");
            fenchel.Tags.Add("Salat");
            fenchel.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(fenchel);
            fenchel.Tags.Add("fach0");

            // Forelle is the only entry tagged "Fisch". It shares the placement tag "fach1" with
            // every entry tagged "Fleisch".
            Ingredient forelle = new Ingredient("Forelle");
            forelle.Tags.Add("Fisch");
            forelle.PreferredSizeOnFrazzle = 110;
            forelle.Tags.Add("fach1");
            _allIngredients.Add(forelle);

            Ingredient granatapfel = new Ingredient("Granatapfel");
            granatapfel.Tags.Add("Obst");
            granatapfel.Tags.Add("Beerenobst");
            granatapfel.PreferredSizeOnFrazzle = 75;
            _allIngredients.Add(granatapfel);
            granatapfel.Tags.Add("korb");

            Ingredient grapefruit = new Ingredient("Grapefruit");
            grapefruit.Tags.Add("Obst");
            grapefruit.Tags.Add("Zitrusfrucht");
            grapefruit.PreferredSizeOnFrazzle = 90;
            _allIngredients.Add(grapefruit);
            grapefruit.Tags.Add("korb");

            // The display name contains a space and an umlaut ("Grüne Bohne"), while the variable
            // name is transliterated; any lookup by name has to use the exact string passed to the
            // constructor.
            Ingredient grueneBohne = new Ingredient("Grüne Bohne");
            grueneBohne.Tags.Add("Gemüse");
            grueneBohne.Tags.Add("Hülsenfrucht");
            grueneBohne.PreferredSizeOnFrazzle = 90;
            _allIngredients.Add(grueneBohne);
            grueneBohne.Tags.Add("fach0");

            Ingredient gruenkohl = new Ingredient("Grünkohl");
            gruenkohl.Tags.Add("Gemüse");
            gruenkohl.Tags.Add("Kohlgemüse");
            gruenkohl.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(gruenkohl);
            gruenkohl.Tags.Add("fach0");

            Ingredient gurke = new Ingredient("Gurke");
            gurke.Tags.Add("Gemüse");
            gurke.Tags.Add("Kürbisgewächs");
            gurke.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(gurke);
            gurke.Tags.Add("fach0");

            // Hühnerfleisch is added after Gurke and before Heidelbeere, so the list is not
            // strictly alphabetical by display name; code that needs sorted output has to sort the
            // list itself.
            Ingredient huehnerfleisch = new Ingredient("Hühnerfleisch");
            huehnerfleisch.Tags.Add("Fleisch");
            huehnerfleisch.Tags.Add("fach1");
            huehnerfleisch.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(huehnerfleisch);

            Ingredient heidelbeere = new Ingredient("Heidelbeere");
            heidelbeere.Tags.Add("Obst");
            heidelbeere.Tags.Add("Beerenobst");
            heidelbeere.PreferredSizeOnFrazzle = 50;
            _allIngredients.Add(heidelbeere);
            heidelbeere.Tags.Add("korb");

            Ingredient himbeere = new Ingredient("Himbeere");
            himbeere.Tags.Add("Obst");
            himbeere.Tags.Add("Beerenobst");
            himbeere.PreferredSizeOnFrazzle = 50;
            _allIngredients.Add(himbeere);
            himbeere.Tags.Add("korb");

            Ingredient honigmelone = new Ingredient("Honigmelone");
            honigmelone.Tags.Add("Obst");
            honigmelone.Tags.Add("Kürbisgewächs");
            honigmelone.PreferredSizeOnFrazzle = 105;
            _allIngredients.Add(honigmelone);
            honigmelone.Tags.Add("korb");

            Ingredient ingwer = new Ingredient("Ingwer");
            ingwer.Tags.Add("Gemüse");
            ingwer.Tags.Add("Wurzelgemüse");
            ingwer.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(ingwer);
            ingwer.Tags.Add("fach0");

            Ingredient karotte = new Ingredient("Karotte");
            karotte.Tags.Add("Gemüse");
            karotte.Tags.Add("Wurzelgemüse");
            karotte.PreferredSizeOnFrazzle = 80;
            _allIngredients.Add(karotte);
            karotte.Tags.Add("fach0");

            Ingredient kartoffel = new Ingredient("Kartoffel");
            kartoffel.Tags.Add("Gemüse");
            kartoffel.Tags.Add("Nachtschattengewächs");
            kartoffel.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(kartoffel);
            kartoffel.Tags.Add("fach0");

            Ingredient kirsche = new Ingredient("Kirsche");
            kirsche.Tags.Add("Obst");
            kirsche.Tags.Add("Steinobst");
            kirsche.PreferredSizeOnFrazzle = 55;
            _allIngredients.Add(kirsche);
            kirsche.Tags.Add("korb");

            Ingredient kiwi = new Ingredient("Kiwi");
            kiwi.Tags.Add("Obst");
            kiwi.Tags.Add("Beerenobst");
            kiwi.PreferredSizeOnFrazzle = 75;
            _allIngredients.Add(kiwi);
            kiwi.Tags.Add("korb");

            Ingredient knoblauch = new Ingredient("Knoblauch");
            knoblauch.Tags.Add("Gemüse");
            knoblauch.Tags.Add("Lauch");
            knoblauch.PreferredSizeOnFrazzle = 65;
            _allIngredients.Add(knoblauch);
            knoblauch.Tags.Add("fach0");

            Ingredient knollensellerie = new Ingredient("Knollensellerie");
            knollensellerie.Tags.Add("Gemüse");
            knollensellerie.Tags.Add("Wurzelgemüse");
            knollensellerie.PreferredSizeOnFrazzle = 75;
            _allIngredients.Add(knollensellerie);
            knollensellerie.Tags.Add("fach0");

            Ingredient kohlrabi = new Ingredient("Kohlrabi");
            kohlrabi.Tags.Add("Gemüse");
            kohlrabi.Tags.Add("Kohlgemüse");
            kohlrabi.PreferredSizeOnFrazzle = 65;
            _allIngredients.Add(kohlrabi);
            kohlrabi.Tags.Add("fach0");

            Ingredient kopfsalat = new Ingredient("Kopfsalat");
            kopfsalat.Tags.Add("Gemüse");
            kopfsalat.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(kopfsalat);
            kopfsalat.Tags.Add("fach0");

            // Krakauer and Salami both carry "Wurst" on top of "Fleisch"; Salami also carries
            // "Rohwurst", so a filter on "Wurst" returns both, and one on "Rohwurst" returns only
            // Salami.
            Ingredient krakauer = new Ingredient("Krakauer");
            krakauer.Tags.Add("Fleisch");
            krakauer.Tags.Add("Wurst");
            krakauer.Tags.Add("fach1");
            krakauer.PreferredSizeOnFrazzle = 95;
            _allIngredients.Add(krakauer);

            Ingredient kuerbis = new Ingredient("Kürbis");
            kuerbis.Tags.Add("Gemüse");
            kuerbis.Tags.Add("Kürbisgewächs");
            kuerbis.PreferredSizeOnFrazzle = 105;
            _allIngredients.Add(kuerbis);
            kuerbis.Tags.Add("fach0");

            // Lasagne, Marmelade and Torte carry only the placement tag "fach3", with no category
            // tag, so they appear in no category-based grouping.
            Ingredient lasagne = new Ingredient("Lasagne");
            lasagne.Tags.Add("fach3");
            lasagne.PreferredSizeOnFrazzle = 130;
            _allIngredients.Add(lasagne);

            // Limette is tagged "Obst" and "Zitrusfrucht" like Orange or Mandarine, but its
            // placement tag is "türOben" rather than "korb"; Zitrone, further down, follows the
            // same pattern.
            Ingredient limette = new Ingredient("Limette");
            limette.Tags.Add("Obst");
            limette.Tags.Add("Zitrusfrucht");
            limette.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(limette);
            limette.Tags.Add("türOben");

            Ingredient lolloRosso = new Ingredient("Lollo Rosso");
            lolloRosso.Tags.Add("Gemüse");
            lolloRosso.Tags.Add("Salat");
            lolloRosso.PreferredSizeOnFrazzle = 105;
            _allIngredients.Add(lolloRosso);
            lolloRosso.Tags.Add("fach0");

            Ingredient mandarine = new Ingredient("Mandarine");
            mandarine.Tags.Add("Obst");
            mandarine.Tags.Add("Zitrusfrucht");
            mandarine.PreferredSizeOnFrazzle = 75;
            _allIngredients.Add(mandarine);
            mandarine.Tags.Add("korb");

            Ingredient mango = new Ingredient("Mango");
            mango.Tags.Add("Obst");
            mango.Tags.Add("Tropische Frucht");
            mango.PreferredSizeOnFrazzle = 80;
            _allIngredients.Add(mango);
            mango.Tags.Add("korb");

            Ingredient mangold = new Ingredient("Mangold");
            mangold.Tags.Add("Gemüse");
            mangold.Tags.Add("Kohlgemüse");
            mangold.PreferredSizeOnFrazzle = 120;
            _allIngredients.Add(mangold);
            mangold.Tags.Add("fach0");

            Ingredient marmelade = new Ingredient("Marmelade");
            marmelade.Tags.Add("fach3");
            marmelade.PreferredSizeOnFrazzle = 60;
            _allIngredients.Add(marmelade);

            // Milch is one of only two entries with "türUnten"; the other is Softdrinks.
            Ingredient milch = new Ingredient("Milch");
            milch.Tags.Add("Milchprodukt");
            milch.Tags.Add("türUnten");
            milch.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(milch);

            Ingredient mozzarella = new Ingredient("Mozzarella");
            mozzarella.Tags.Add("Milchprodukt");
            mozzarella.Tags.Add("Käse");
            mozzarella.Tags.Add("fach2");
            _allIngredients.Add(mozzarella);

            Ingredient orange = new Ingredient("Orange");
            orange.Tags.Add("Obst");
            orange.Tags.Add("Zitrusfrucht");
            orange.PreferredSizeOnFrazzle = 90;
            _allIngredients.Add(orange);
            orange.Tags.Add("korb");

            Ingredient papaya = new Ingredient("Papaya");
            papaya.Tags.Add("Obst");
            papaya.Tags.Add("Tropische Frucht");
            papaya.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(papaya);
            papaya.Tags.Add("korb");

            Ingredient paprika = new Ingredient("Paprika");
            paprika.Tags.Add("Gemüse");
            paprika.Tags.Add("Nachtschattengewächs");
            paprika.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(paprika);
            paprika.Tags.Add("fach0");

            Ingredient parmesan = new Ingredient("Parmesan");
            parmesan.Tags.Add("Milchprodukt");
            parmesan.Tags.Add("Käse");
            parmesan.Tags.Add("fach2");
            _allIngredients.Add(parmesan);

            Ingredient pastinake = new Ingredient("Pastinake");
            pastinake.Tags.Add("Gemüse");
            pastinake.Tags.Add("Wurzelgemüse");
            pastinake.PreferredSizeOnFrazzle = 90;
            _allIngredients.Add(pastinake);
            pastinake.Tags.Add("fach0");

            // Peperoni sets no size, unlike Paprika and Tomate, which share its
            // "Nachtschattengewächs" tag, so code that reads PreferredSizeOnFrazzle gets the
            // constructor's value for this entry.
            Ingredient peperoni = new Ingredient("Peperoni");
            peperoni.Tags.Add("Gemüse");
            peperoni.Tags.Add("Nachtschattengewächs");
            _allIngredients.Add(peperoni);
            peperoni.Tags.Add("fach0");

            Ingredient pfirsich = new Ingredient("Pfirsich");
            pfirsich.Tags.Add("Obst");
            pfirsich.Tags.Add("Steinobst");
            pfirsich.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(pfirsich);
            pfirsich.Tags.Add("korb");

            Ingredient pflaume = new Ingredient("Pflaume");
            pflaume.Tags.Add("Obst");
            pflaume.Tags.Add("Steinobst");
            pflaume.PreferredSizeOnFrazzle = 50;
            _allIngredients.Add(pflaume);
            pflaume.Tags.Add("korb");

            Ingredient physalis = new Ingredient("Physalis");
            physalis.Tags.Add("Obst");
            physalis.Tags.Add("Beerenobst");
            physalis.PreferredSizeOnFrazzle = 65;
            _allIngredients.Add(physalis);
            physalis.Tags.Add("korb");

            Ingredient porree = new Ingredient("Porree");
            porree.Tags.Add("Gemüse");
            porree.Tags.Add("Lauch");
            porree.PreferredSizeOnFrazzle = 130;
            _allIngredients.Add(porree);
            porree.Tags.Add("fach0");

            Ingredient radicchio = new Ingredient("Radicchio");
            radicchio.Tags.Add("Gemüse");
            radicchio.Tags.Add("Salat");
            radicchio.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(radicchio);
            radicchio.Tags.Add("fach0");

            Ingredient radieschen = new Ingredient("Radieschen");
            radieschen.Tags.Add("Gemüse");
            radieschen.Tags.Add("Wurzelgemüse");
            radieschen.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(radieschen);
            radieschen.Tags.Add("fach0");

            Ingredient rettich = new Ingredient("Rettich");
            rettich.Tags.Add("Gemüse");
            rettich.Tags.Add("Wurzelgemüse");
            rettich.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(rettich);
            rettich.Tags.Add("fach0");

            // Rindfleisch and Schweinefleisch carry only "Fleisch" and "fach1" and set no size,
            // whereas Hühnerfleisch, the other plain meat entry, sets 110.
            Ingredient rindfleisch = new Ingredient("Rindfleisch");
            rindfleisch.Tags.Add("Fleisch");
            rindfleisch.Tags.Add("fach1");
            _allIngredients.Add(rindfleisch);

            Ingredient rosenkohl = new Ingredient("Rosenkohl");
            rosenkohl.Tags.Add("Gemüse");
            rosenkohl.Tags.Add("Kohlgemüse");
            rosenkohl.PreferredSizeOnFrazzle = 70;
            _allIngredients.Add(rosenkohl);
            rosenkohl.Tags.Add("fach0");

            Ingredient roteBeete = new Ingredient("Rote Beete");
            roteBeete.Tags.Add("Gemüse");
            roteBeete.Tags.Add("Wurzelgemüse");
            roteBeete.PreferredSizeOnFrazzle = 80;
            _allIngredients.Add(roteBeete);
            roteBeete.Tags.Add("fach0");

            Ingredient rotkohl = new Ingredient("Rotkohl");
            rotkohl.Tags.Add("Gemüse");
            rotkohl.Tags.Add("Kohlgemüse");
            rotkohl.PreferredSizeOnFrazzle = 95;
            _allIngredients.Add(rotkohl);
            rotkohl.Tags.Add("fach0");

            Ingredient rucola = new Ingredient("Rucola");
            rucola.Tags.Add("Gemüse");
            rucola.Tags.Add("Salat");
            rucola.PreferredSizeOnFrazzle = 95;
            _allIngredients.Add(rucola);
            rucola.Tags.Add("fach0");

            // Sahne is the only "fach2" entry with a size set (60); the three cheeses in "fach2"
            // set none.
            Ingredient sahne = new Ingredient("Sahne");
            sahne.Tags.Add("Milchprodukt");
            sahne.Tags.Add("fach2");
            sahne.PreferredSizeOnFrazzle = 60;
            _allIngredients.Add(sahne);

            // In this block the size is set between two tag calls, showing that the order of the
            // setter and the Tags.Add calls within a block does not matter to the list.
            Ingredient salami = new Ingredient("Salami");
            salami.Tags.Add("Fleisch");
            salami.PreferredSizeOnFrazzle = 65;
            salami.Tags.Add("Wurst");
            salami.Tags.Add("Rohwurst");
            salami.Tags.Add("fach1");
            _allIngredients.Add(salami);

            Ingredient schalotte = new Ingredient("Schalotte");
            schalotte.Tags.Add("Gemüse");
            schalotte.Tags.Add("Lauch");
            _allIngredients.Add(schalotte);
            schalotte.Tags.Add("fach0");

            Ingredient schweinefleisch = new Ingredient("Schweinefleisch");
            schweinefleisch.Tags.Add("Fleisch");
            schweinefleisch.Tags.Add("fach1");
            _allIngredients.Add(schweinefleisch);

            // Softdrinks has a placement tag and a size but no category tag, like Lasagne,
            // Marmelade and Torte.
            Ingredient softdrinks = new Ingredient("Softdrinks");
            softdrinks.Tags.Add("türUnten");
            softdrinks.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(softdrinks);

            // Spargel, like Kopfsalat, has "Gemüse" but no subcategory tag, so it is found by the
            // broad category only.
            Ingredient spargel = new Ingredient("Spargel");
            spargel.Tags.Add("Gemüse");
            spargel.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(spargel);
            spargel.Tags.Add("fach0");

            Ingredient speck = new Ingredient("Speck");
            speck.Tags.Add("Fleisch");
            speck.PreferredSizeOnFrazzle = 60;
            speck.Tags.Add("fach1");
            _allIngredients.Add(speck);
   
            Ingredient stachelbeere = new Ingredient("Stachelbeere");
            stachelbeere.Tags.Add("Obst");
            stachelbeere.Tags.Add("Beerenobst");
            stachelbeere.PreferredSizeOnFrazzle = 60;
            _allIngredients.Add(stachelbeere);
            stachelbeere.Tags.Add("korb");

            Ingredient staudensellerie = new Ingredient("Staudensellerie");
            staudensellerie.Tags.Add("Gemüse");
            staudensellerie.Tags.Add("Salat");
            staudensellerie.PreferredSizeOnFrazzle = 105;
            _allIngredients.Add(staudensellerie);
            staudensellerie.Tags.Add("fach0");
         
            Ingredient steinpilz = new Ingredient("Steinpilz");
            steinpilz.Tags.Add("Gemüse");
            steinpilz.Tags.Add("Pilz");
            steinpilz.PreferredSizeOnFrazzle = 60;
            _allIngredients.Add(steinpilz);
            steinpilz.Tags.Add("fach0");
            
            Ingredient tomate = new Ingredient("Tomate");
            tomate.Tags.Add("Gemüse");
            tomate.Tags.Add("Nachtschattengewächs");
            tomate.PreferredSizeOnFrazzle = 50;
            _allIngredients.Add(tomate);
            tomate.Tags.Add("fach0");

            // Torte shares the largest size in the catalogue, 130, with Lasagne and Porree.
            Ingredient torte = new Ingredient("Torte");
            torte.Tags.Add("fach3");
            torte.PreferredSizeOnFrazzle = 130;
            _allIngredients.Add(torte);

            Ingredient wassermelone = new Ingredient("Wassermelone");
            wassermelone.Tags.Add("Obst");
            wassermelone.Tags.Add("Kürbisgewächs");
            wassermelone.PreferredSizeOnFrazzle = 115;
            _allIngredients.Add(wassermelone);
            wassermelone.Tags.Add("korb");

            Ingredient weintraube = new Ingredient("Weintraube");
            weintraube.Tags.Add("Obst");
            weintraube.Tags.Add("Beerenobst");
            weintraube.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(weintraube);
            weintraube.Tags.Add("korb");

            Ingredient weisskohl = new Ingredient("Weißkohl");
            weisskohl.Tags.Add("Gemüse");
            weisskohl.Tags.Add("Kohlgemüse");
            weisskohl.PreferredSizeOnFrazzle = 100;
            _allIngredients.Add(weisskohl);
            weisskohl.Tags.Add("fach0");

            Ingredient wirsing = new Ingredient("Wirsing");
            wirsing.Tags.Add("Gemüse");
            wirsing.Tags.Add("Kohlgemüse");
            wirsing.PreferredSizeOnFrazzle = 115;
            _allIngredients.Add(wirsing);
            wirsing.Tags.Add("fach0");

            // Zitrone, like Limette, is the exception to the rule that fruit gets "korb"; its
            // placement tag is "türOben".
            Ingredient zitrone = new Ingredient("Zitrone");
            zitrone.Tags.Add("Obst");
            zitrone.Tags.Add("Zitrusfrucht");
            zitrone.PreferredSizeOnFrazzle = 75;
            _allIngredients.Add(zitrone);
            zitrone.Tags.Add("türOben");

            Ingredient zucchini = new Ingredient("Zucchini");
            zucchini.Tags.Add("Gemüse");
            zucchini.Tags.Add("Kürbisgewächs");
            zucchini.PreferredSizeOnFrazzle = 110;
            _allIngredients.Add(zucchini);
            zucchini.Tags.Add("fach0");

            // Zwiebel is the last entry added, so it sits at the final index of AllIngredients,
            // which is 86 for the 87 entries built here; it sets no size.
            Ingredient zwiebel = new Ingredient("Zwiebel");
            zwiebel.Tags.Add("Gemüse");
            zwiebel.Tags.Add("Lauch");
            _allIngredients.Add(zwiebel);
            zwiebel.Tags.Add("fach0");
                     

        }
    }
}
